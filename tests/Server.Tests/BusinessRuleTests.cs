/*
 * Fires the business rules through TriggerEventHelper.Execute against the test database. Each test
 * calls its static ...Body method by name through WebSession.Run, and inside it
 * HttpContext.Current is available, which the inventory test uses. Rows are set up with raw SQL
 * through Insert, forms are saved with their event names, and posted data is written as
 * single-quoted JSON and parsed by Posted. A rule's result is the string it returns, empty when it
 * accepts and a message when it refuses, together with the balances and statuses read back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// The rules of EVTARIA.BPMN.Business (bin/EVTARIA.BPMN.Business.dll, class INVBusinessRule, as Sys_Profile 46/47
    /// name them) fired through TriggerEventHelper by the event names the server holds: a form's
    /// BeforeMethodName/AfterMethodName with the form's data as the page posts it (JSON, read by
    /// JavaScriptSerializer), a rule by its own name, and the list's fixed "BeforeDeleteListData".
    /// </summary>
    public class BusinessRuleTests
    {
        /// <summary>
        /// Random material and room numbers keep each run's rows apart from data left by earlier
        /// runs.
        /// </summary>
        private static readonly Random Ids = new Random();

        private static int Insert(Entities ctx, string table, string columns, params object[] values)
        {
            var names = values.Select((v, i) => "@p" + i).ToArray();
            return ctx.ExecuteStoreQuery<int>(string.Format("insert into {0}({1}) values({2}) select convert(int, scope_identity())", table, columns, string.Join(",", names)),
                values.Select((v, i) => (object)new SqlParameter(names[i], v)).ToArray()).Single();
        }

        /// <summary>
        /// Saves a uniquely named form on entity 1, group 1, carrying the before and after event
        /// names. The tests fire those events by reading the names back from the form.
        /// </summary>
        private static FD_Forms Form(Entities ctx, string before, string after)
        {
            var form = new FD_Forms { Name = "表单" + Guid.NewGuid().ToString("N"), Creator = 1, CreateDate = DateTime.Now, EntityID = 1, GroupID = 1, BeforeMethodName = before, AfterMethodName = after };
            ctx.FD_Forms.AddObject(form);
            ctx.SaveChanges();
            return form;
        }

        /// <summary>
        /// Single quotes are swapped for double quotes, and JavaScriptSerializer then reads the
        /// text into nested dictionaries and object arrays, the shape the rules take posted data
        /// in.
        /// </summary>
        private static Dictionary<string, object> Posted(string json)
        {
            return (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(json.Replace('\'', '"'));
        }

        /// <summary>
        /// Returns one material's balances in one warehouse as "MM-dd=balance" pairs in BDate
        /// order. The "0.##" format drops trailing zeros, so 20.00 shows as 20.
        /// </summary>
        private static string Balances(Entities ctx, int mid, int wid)
        {
            return string.Join(" ", ctx.ExecuteStoreQuery<MaterialUpdateRow>("select BDate, Balance from INV_MaterialBalance where MaterialID=@m and WID=@w order by BDate",
                new SqlParameter("@m", mid), new SqlParameter("@w", wid)).Select(r => r.BDate.ToString("MM-dd") + "=" + r.Balance.ToString("0.##")));
        }

        /// <summary>
        /// Row type for ExecuteStoreQuery, which maps the BDate and Balance columns onto these
        /// properties by name.
        /// </summary>
        public class MaterialUpdateRow
        {
            public DateTime BDate { get; set; }
            public decimal Balance { get; set; }
        }

        [Fact]
        public void PurchaseBillFormPostsItsGoodsToStockAndDrawsOnPrepayments()
        {
            // WebSession.Run finds the body by type and method name, which is why each body is a
            // public static method.
            WebSession.Run(typeof(BusinessRuleTests), nameof(PurchaseBillFormPostsItsGoodsToStockAndDrawsOnPrepayments) + "Body");
        }

        public static void PurchaseBillFormPostsItsGoodsToStockAndDrawsOnPrepaymentsBody()
        {
            int mid = Ids.Next(1000, int.MaxValue), wid = 7;
            using (var ctx = new Entities())
            {
                FD_Forms form = Form(ctx, "BeforeSavingData", "AfterSavePurchaseBill");
                // Setup: balance rows of 20 before the bill's day and 25 after it, a payment bill
                // with a total of 50 and 50 left, and the purchase bill with a total of 100.
                Insert(ctx, "INV_MaterialBalance", "MaterialID,WID,BDate,Balance", mid, wid, new DateTime(2024, 3, 1), 20m);
                Insert(ctx, "INV_MaterialBalance", "MaterialID,WID,BDate,Balance", mid, wid, new DateTime(2024, 3, 10), 25m);
                int pay = Insert(ctx, "INV_PayBill", "AutoNum,SupplyID,Total,Balance", "FK" + mid, 3, 50m, 50m);
                int bill = Insert(ctx, "INV_PurchaseBill", "AutoNum,PDate,SupplyID,Total", "CG" + mid, new DateTime(2024, 3, 5), 3, 100m);

                // A new bill: 10 pieces on 03-05 enter stock from that day on, and 30 of the payment
                // bill's 50 pay for it.
                var posted = Posted(string.Format(@"{{'MainTable':'INV_PurchaseBill','Values':[{{'FieldName':'PDate','Value':'2024-03-05'}}],'ChildDatas':[
                    {{'TableName':'INV_PurchaseDetail','Values':[[{{'FieldName':'ID','Value':'0'}},{{'FieldName':'ProductID','Value':'{0}'}},{{'FieldName':'WarehouseID','Value':'{1}'}},{{'FieldName':'Amount','Value':'10'}}]]}},
                    {{'TableName':'INV_MultiAccountDealDetail1','Values':[[{{'FieldName':'AType','Value':'1'}},{{'FieldName':'CType','Value':'1'}},{{'FieldName':'MID','Value':'{2}'}},{{'FieldName':'Amount','Value':'30'}}]]}}]}}", mid, wid, pay));
                // The flag is true on this first save and false on the later ones. A +10 movement
                // from the bill's day gives a new row of 20 + 10 = 30 and raises the later row to
                // 25 + 10 = 35. The payment bill falls to 50 - 30 = 20 and its Status becomes 1.
                Assert.Equal(string.Empty, TriggerEventHelper.Execute(ctx, form.AfterMethodName, ctx, true, bill, posted));
                Assert.Equal("03-01=20 03-05=30 03-10=35", Balances(ctx, mid, wid));
                Assert.Equal("20.00|1", ctx.ExecuteStoreQuery<string>("select convert(varchar(20), Balance) + '|' + convert(varchar(10), Status) from INV_PayBill where ID=@id", new SqlParameter("@id", pay)).Single());

                // The saved line is edited to 4 pieces on 03-12: the old movement is taken back from
                // 03-05 on, the new one starts from the balance before 03-12.
                posted = Posted(string.Format(@"{{'MainTable':'INV_PurchaseBill','Values':[{{'FieldName':'PDate','Value':'2024-03-12'}},{{'FieldName':'PDate_Original','Value':'2024-03-05'}}],'ChildDatas':[
                    {{'TableName':'INV_PurchaseDetail','Values':[[{{'FieldName':'ID','Value':'1'}},{{'FieldName':'ProductID','Value':'{0}'}},{{'FieldName':'ProductID_Original','Value':'{0}'}},{{'FieldName':'WarehouseID','Value':'{1}'}},{{'FieldName':'WarehouseID_Original','Value':'{1}'}},{{'FieldName':'Amount','Value':'4'}},{{'FieldName':'Amount_Original','Value':'10'}}]]}},
                    {{'TableName':'INV_MultiAccountDealDetail1','Values':[[{{'FieldName':'AType','Value':'1'}},{{'FieldName':'CType','Value':'1'}},{{'FieldName':'MID','Value':'{2}'}},{{'FieldName':'Amount','Value':'80'}}]]}}]}}", mid, wid, pay));
                // The bill has a payment drawn on it (Status 1) after the first save: the form's
                // before-event refuses the change.
                ctx.ExecuteStoreCommand("update INV_PurchaseBill set Status=1 where ID=@id", new SqlParameter("@id", bill));
                // The before-event reads Status from the bill's row, so the same post is refused
                // while Status is 1 and passes once it is back to 0.
                Assert.Equal("选择的采购单已有付款单支付，不能修改", TriggerEventHelper.Execute(ctx, form.BeforeMethodName, ctx, bill, posted));
                ctx.ExecuteStoreCommand("update INV_PurchaseBill set Status=0 where ID=@id", new SqlParameter("@id", bill));
                Assert.Equal(string.Empty, TriggerEventHelper.Execute(ctx, form.BeforeMethodName, ctx, bill, posted));

                // The payment bill has 20 left, less than the 80 asked: the save is refused by name.
                Assert.Equal("付款单FK" + mid + "的余额小于80，保存失败", TriggerEventHelper.Execute(ctx, form.AfterMethodName, ctx, false, bill, posted));
                // The stock movement is already applied when the payment check refuses. The old
                // +10 is taken back (30 back to 20, 35 back to 25), and +4 starts from the balance
                // before the new day: 25 + 4 = 29.
                Assert.Equal("03-01=20 03-05=20 03-10=25 03-12=29", Balances(ctx, mid, wid));

                // Saved again with the 30 drawn at first raised to 40 (the page posts the loaded
                // value as Amount_Original): only the 10 more is drawn, and Status stays 1.
                posted = Posted(string.Format(@"{{'MainTable':'INV_PurchaseBill','Values':[{{'FieldName':'PDate','Value':'2024-03-12'}}],'ChildDatas':[
                    {{'TableName':'INV_PurchaseDetail','Values':[]}},
                    {{'TableName':'INV_MultiAccountDealDetail1','Values':[[{{'FieldName':'AType','Value':'1'}},{{'FieldName':'CType','Value':'1'}},{{'FieldName':'MID','Value':'{0}'}},{{'FieldName':'Amount','Value':'40'}},{{'FieldName':'Amount_Original','Value':'30'}}]]}}]}}", pay));
                // Only 40 - 30 = 10 more is drawn, so the payment bill's remaining 20 falls to 10.
                Assert.Equal(string.Empty, TriggerEventHelper.Execute(ctx, form.AfterMethodName, ctx, false, bill, posted));
                Assert.Equal("10.00|1", ctx.ExecuteStoreQuery<string>("select convert(varchar(20), Balance) + '|' + convert(varchar(10), Status) from INV_PayBill where ID=@id", new SqlParameter("@id", pay)).Single());
            }
        }

        [Fact]
        public void PurchaseOrderBecomesOneBillWhoseGoodsEnterStock()
        {
            WebSession.Run(typeof(BusinessRuleTests), nameof(PurchaseOrderBecomesOneBillWhoseGoodsEnterStock) + "Body");
        }

        public static void PurchaseOrderBecomesOneBillWhoseGoodsEnterStockBody()
        {
            int mid = Ids.Next(1000, int.MaxValue);
            using (var ctx = new Entities())
            {
                // Purchase bills (entity 300029) are numbered CG0001, CG0002, ...
                if (ctx.ExecuteStoreQuery<int>("select count(ID) from Sys_AutoNo where EntityID=300029").Single() == 0)
                {
                    // A numbering row is added only when the entity has none, so later runs
                    // continue the existing sequence. The four-digit form is checked below.
                    Insert(ctx, "Sys_AutoNo", "EntityID,Prefix,CurrentNo,Surfix,ChangeRule,NoLength", 300029, "CG", 1, string.Empty, 0, 4);
                }
                int order = Insert(ctx, "INV_PurchaseOrder", "AutoNum,PDate,SupplyID,Total,Creator", "DD" + mid, new DateTime(2024, 4, 2), 3, 120m, 1);
                // Two lines of the same material, 3 pieces at 20 in warehouse 1 and 2 pieces at 30
                // in warehouse 2: 3×20 + 2×30 = 120, the order's total.
                Insert(ctx, "INV_OrderDetail", "OrderID,ProductID,WarehouseID,Amount,Price", order, mid, 1, 3m, 20m);
                Insert(ctx, "INV_OrderDetail", "OrderID,ProductID,WarehouseID,Amount,Price", order, mid, 2, 2m, 30m);

                // On success the rule returns the new bill's ID as a string of digits. On refusal
                // it returns a message, which the assertion then prints.
                string made = (string)TriggerEventHelper.Execute(ctx, "ConvertPurchaseOrderToBill", ctx, order.ToString());
                Assert.True(made.All(char.IsDigit), made);
                int bill = int.Parse(made);
                var saved = ctx.ExecuteStoreQuery<string>("select AutoNum + '|' + OrderNo + '|' + convert(varchar(20), Balance) + '|' + convert(varchar(20), Status) from INV_PurchaseBill where ID=@id", new SqlParameter("@id", bill)).Single().Split('|');
                Assert.Matches("^CG[0-9]{4}$", saved[0]);
                // The bill keeps the order number, takes the order's 120 as its balance and starts
                // with Status 0.
                Assert.Equal(new[] { "DD" + mid, "120.00", "0" }, saved.Skip(1));
                Assert.Equal(new[] { "3.00", "2.00" }, ctx.ExecuteStoreQuery<string>("select convert(varchar(20), Amount) from INV_PurchaseDetail where BillID=@id order by WarehouseID", new SqlParameter("@id", bill)));
                // Each warehouse gets its own balance row on the order's day, holding its line's
                // amount.
                Assert.Equal("04-02=3", Balances(ctx, mid, 1));
                Assert.Equal("04-02=2", Balances(ctx, mid, 2));

                // Converting the same order again is refused with a message and adds no bill, so
                // exactly one bill carries the order number.
                Assert.Equal("选择的采购订单已经生成过采购单了，不能再次生成", TriggerEventHelper.Execute(ctx, "ConvertPurchaseOrderToBill", ctx, order.ToString()));
                Assert.Equal(1, ctx.ExecuteStoreQuery<int>("select count(ID) from INV_PurchaseBill where OrderNo=@no", new SqlParameter("@no", "DD" + mid)).Single());
            }
        }

        [Fact]
        public void ListDeletesAPurchaseBillOnlyWhileNoPaymentDrewOnIt()
        {
            WebSession.Run(typeof(BusinessRuleTests), nameof(ListDeletesAPurchaseBillOnlyWhileNoPaymentDrewOnIt) + "Body");
        }

        public static void ListDeletesAPurchaseBillOnlyWhileNoPaymentDrewOnItBody()
        {
            int paid, open;
            using (var ctx = new Entities())
            {
                // Two bills that differ only by Status: 1 for a bill a payment drew on, 0 for one
                // without.
                paid = Insert(ctx, "INV_PurchaseBill", "AutoNum,Status", "CG-paid", 1);
                open = Insert(ctx, "INV_PurchaseBill", "AutoNum,Status", "CG-open", 0);
            }
            using (var service = new EntityService())
            {
                // Deleting through the service, the rule's refusal comes back as a plain Exception
                // carrying the rule's message.
                var refused = Assert.Throws<Exception>(() => service.RemovBziData(paid, "INV_PurchaseBill", 0, 0));
                Assert.Equal("选择的采购单已有付款单支付，不能删除", refused.Message);
                service.RemovBziData(open, "INV_PurchaseBill", 0, 0);
            }
            using (var ctx = new Entities())
            {
                // A new context reads back which of the two rows remain: only the paid bill.
                Assert.Equal(new[] { paid }, ctx.ExecuteStoreQuery<int>("select ID from INV_PurchaseBill where ID in (@a, @b)", new SqlParameter("@a", paid), new SqlParameter("@b", open)));
            }
        }

        [Fact]
        public void InventoryCountTurnsTheImportedSheetIntoInAndOutBillLines()
        {
            WebSession.Run(typeof(BusinessRuleTests), nameof(InventoryCountTurnsTheImportedSheetIntoInAndOutBillLines) + "Body");
        }

        public static void InventoryCountTurnsTheImportedSheetIntoInAndOutBillLinesBody()
        {
            string tag = Ids.Next(1000, int.MaxValue).ToString();
            using (var ctx = new Entities())
            {
                // A warehouse and two materials with OutPrice 1.5 and 0.8, named with this run's
                // tag so the sheet's rows match them alone.
                int wh = Insert(ctx, "INV_WareHouse", "Number,Name", "CK" + tag, "仓库" + tag);
                int bolt = Insert(ctx, "INV_Material", "AutoNum,Name,OutPrice", "L" + tag, "螺丝", 1.5m);
                int nut = Insert(ctx, "INV_Material", "AutoNum,Name,OutPrice", "M" + tag, "螺母", 0.8m);

                // The count sheet as the inventory list exports it (ten columns: warehouse, material
                // number, ..., book quantity, counted quantity, difference), filled in by hand.
                var book = new Aspose.Cells.Workbook();
                var cells = book.Worksheets[0].Cells;
                string[][] rows = {
                    new[] { "仓库", "编号", "名称", "规格", "类别", "属性", "单位", "账面数量", "盘点数量", "差异" },
                    new[] { "仓库" + tag, "L" + tag, "螺丝", "", "", "", "个", "10", "12", "" },
                    new[] { "仓库" + tag, "M" + tag, "螺母", "", "", "", "个", "8", "5", "" },
                    new[] { "别处" + tag, "L" + tag, "螺丝", "", "", "", "个", "1", "9", "" } };
                // Writes row r into columns A to J of sheet row r + 1, so the header fills row 1.
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        cells["ABCDEFGHIJ"[c].ToString() + (r + 1)].PutValue(rows[r][c]);
                // Creates the site's Upload folder, mapped through the current request, before the
                // import runs.
                System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("~/Upload"));
                using (var service = new EntityService())
                {
                    // The client sends the file with one byte more, which the import drops.
                    service.ImportInventoryAnalysisData(book.SaveToStream().ToArray().Concat(new byte[] { 0 }).ToArray(), false);
                }

                // A line for each difference: gains go to an in-bound bill, losses to an out-bound
                // one, priced at the material's OutPrice; the row of an unknown warehouse is left out.
                string line = "{{\"Values\":[{{\"ColName\":\"ID\",\"Value\":\"0\",\"IDValue\":\"\"}},{{\"ColName\":\"WarehouseID\",\"Value\":\"CK{0} - 仓库{0}\",\"IDValue\":\"{1}\"}},"
                    + "{{\"ColName\":\"MaterialID\",\"Value\":\"{2} - {3}\",\"IDValue\":\"{4}\"}},{{\"ColName\":\"Price\",\"Value\":\"{5}\",\"IDValue\":\"\"}},{{\"ColName\":\"Amount\",\"Value\":\"{6}\",\"IDValue\":\"\"}}]}}";
                // The bolt is counted 12 against 10 in the book, a gain of 2, so it gets an
                // in-bound line at 1.5000. The nut is counted 5 against 8, a loss of 3, so it gets
                // an out-bound line at 0.8000. The third row names a warehouse that does not
                // exist, so its 9 against 1 gives no line.
                Assert.Equal("{\"TableName\":\"INV_OtherInWhDetail\",\"Rows\":[" + string.Format(line, tag, wh, "L" + tag, "螺丝", bolt, "1.5000", "2") + "]}",
                    TriggerEventHelper.Execute(ctx, "BuildInWhDetail4InventoryAnalysis", ctx));
                Assert.Equal("{\"TableName\":\"INV_OtherOutWhDetail\",\"Rows\":[" + string.Format(line, tag, wh, "M" + tag, "螺母", nut, "0.8000", "3") + "]}",
                    TriggerEventHelper.Execute(ctx, "BuildOutWhDetail4InventoryAnalysis", ctx));
            }
        }

        [Fact]
        public void MeetingRoomBookingFormRefusesAnOverlap()
        {
            WebSession.Run(typeof(BusinessRuleTests), nameof(MeetingRoomBookingFormRefusesAnOverlap) + "Body");
        }

        public static void MeetingRoomBookingFormRefusesAnOverlapBody()
        {
            int room = Ids.Next(1000, int.MaxValue);
            using (var ctx = new Entities())
            {
                // The OA rule is reached through the INV rule class, which inherits it.
                FD_Forms form = Form(ctx, "CheckMeetingTimeSpan", null);
                // An existing booking of the room from 9:00 to 11:00.
                int booked = Insert(ctx, "OA_ReserveRoom", "RoomID,BeginTime,EndTime", room, new DateTime(2024, 5, 6, 9, 0, 0), new DateTime(2024, 5, 6, 11, 0, 0));
                // Posts a booking of roomId from begin to end on the same day. bizId is the ID of
                // the booking being saved, and 0 means a new one.
                Func<int, int, string, string, object> save = (bizId, roomId, begin, end) => TriggerEventHelper.Execute(ctx, form.BeforeMethodName, ctx, bizId,
                    Posted(string.Format("{{'MainTable':'OA_ReserveRoom','Values':[{{'FieldName':'RoomID','Value':'{0}'}},{{'FieldName':'BeginTime','Value':'2024-05-06 {1}'}},{{'FieldName':'EndTime','Value':'2024-05-06 {2}'}}],'ChildDatas':[]}}", roomId, begin, end)));

                // 10:00 to 12:00 overlaps the end of the booking, and 8:00 to 12:00 covers it, so
                // both are refused. 11:00 to 12:00 only touches the end and passes, as does
                // another room at the same time.
                Assert.Equal("该会议室在你选定的时间段内已被其他人预定，请重新设置会议时间段", save(0, room, "10:00", "12:00"));
                Assert.Equal("该会议室在你选定的时间段内已被其他人预定，请重新设置会议时间段", save(0, room, "08:00", "12:00"));
                Assert.Equal(string.Empty, save(0, room, "11:00", "12:00"));
                Assert.Equal(string.Empty, save(0, room + 1, "10:00", "12:00"));
                // The booking itself, saved again, does not clash with itself.
                Assert.Equal(string.Empty, save(booked, room, "09:00", "11:00"));
            }
        }
    }
}
