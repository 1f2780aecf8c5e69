/*
 * Applies inventory and accounts business rules around saving, deleting and loading documents,
 * working through an Entities context with raw SQL. Validation hooks return a user-facing message,
 * or an empty string to let the operation go on. After-save hooks push stock changes into dated
 * INV_MaterialBalance rows and take paid or received amounts off the Balance of source bills.
 * Lookup methods return JSON row sets for forms. A payment drawn on a source row bumps its Status,
 * and CheckDataOnModifyOrDelete later refuses to edit or delete any row whose Status is not zero,
 * so the save hooks and the delete checks depend on each other.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Transactions;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.DAO.Business.SCM;
using EVTARIA.BPMN.Business.Entity.SCM;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Business
{
    /// <summary>
    /// Static members only, so no instance state exists; all state shared between callers lives in
    /// the two static fields below. Most public methods take the Entities context first and report
    /// problems as a returned string rather than by throwing.
    /// </summary>
    public class INVBusinessRule : OABusinessRule
    {
        /// <summary>
        /// Cached started flag, shared by every caller in the process. It is only refreshed while
        /// _sysStartedDate is still null, because LoadSysSettings reloads nothing once a start date
        /// has been cached.
        /// </summary>
        private static bool _isSysStarted = false;
        /// <summary>
        /// Cached start date. Null means either not loaded yet or no usable value stored, and in
        /// both cases the next LoadSysSettings call queries the database again.
        /// </summary>
        private static DateTime? _sysStartedDate = null;

        /// <summary>
        /// Returns the start date shifted by diffDate days, formatted yyyy-MM-dd. For example, "30"
        /// gives the day thirty days after the start and "-3" the day three days before it. A
        /// diffDate that is not an integer makes int.Parse throw.
        /// </summary>
        public static string GetStartDate(Entities objContext, string diffDate)
        {
            LoadSysSettings(objContext);
            if (_sysStartedDate.HasValue)
            {
                // Only the date part is emitted, so any time stored with the start setting is
                // dropped from the result.
                return _sysStartedDate.Value.AddDays(int.Parse(diffDate)).ToString("yyyy-MM-dd");
            }
            // An empty string means no start date could be loaded, not a zero offset.
            return string.Empty;
        }

        /// <summary>
        /// Fills the static cache from Sys_Profile. The guard on _sysStartedDate makes the load a
        /// one-time cost once a date exists; until then every caller repeats both lookups.
        /// </summary>
        private static void LoadSysSettings(Entities objContext)
        {
            if (!_sysStartedDate.HasValue)
            {
                // The query is deferred, so each FirstOrDefault below sends its own filtered query
                // rather than fetching the whole group once.
                var q = objContext.Sys_Profile.Where(p => p.GroupID == 300000);
                var sysDate = q.FirstOrDefault(p => p.ID == 300000);
                if (sysDate != null && !string.IsNullOrWhiteSpace(sysDate.Value))
                {
                    // DateTime.Parse uses the current culture and throws on text it cannot read,
                    // and that exception surfaces to whichever public method asked for the
                    // settings.
                    _sysStartedDate = DateTime.Parse(sysDate.Value);
                }
                var sysStarted = q.FirstOrDefault(p => p.ID == 300001);
                if (sysStarted != null)
                {
                    // Only the exact string "1" counts as started; any other value, or a missing
                    // row, leaves the flag false.
                    _isSysStarted = sysStarted.Value == "1";
                }
            }
        }
        /// <summary>
        /// Save guard that blocks data entry until the started flag is set. It returns the message
        /// asking the user to enable the system in the system parameters screen.
        /// </summary>
        public static string CheckIfSysStarted(Entities objContext, int bizId, Dictionary<string, object> o)
        {
            LoadSysSettings(objContext);
            if (!_isSysStarted)
            {
                return "系统还未启用，请先在【系统设置】-》【系统参数】里启用系统。";
            }
            return string.Empty;
        }

        /// <summary>
        /// Validates a partner opening balance in two stages. It first runs the generic modify
        /// guard, which rejects edits of a row already drawn on, and then rejects a second row with
        /// the same PID, BID and CID.
        /// </summary>
        public static string CheckPartnersInitBalance(Entities objContext, int bizId, Dictionary<string, object> o)
        {
            string checkInfo = INVBusinessRule.BeforeSavingData(objContext, bizId, o);
            if (!string.IsNullOrEmpty(checkInfo))
            {
                return checkInfo;
            }
            // The main record's field values; fields are read by name through CommonUtil helpers.
            object[] values = (object[])o["Values"];
            int? pid = CommonUtil.GetFieldIntValue(values, "PID");
            // Without a PID there is nothing to compare against, so the duplicate check is skipped
            // and the save goes on.
            if (pid.HasValue)
            {
                int? bid = CommonUtil.GetFieldIntValue(values, "BID");
                int? cid = CommonUtil.GetFieldIntValue(values, "CID");
                // ID != @id excludes the record being edited from the count. A new record (bizId
                // of 0) is compared against all rows, because no saved row has that ID.
                int i = objContext.ExecuteStoreQuery<int>("select count(ID) from INV_PartnersInitBalance where ID != @id and PID = @pid and BID = @bid and CID = @cid",
                        new SqlParameter("@id", bizId), new SqlParameter("@pid", pid), new SqlParameter("@bid", bid), new SqlParameter("@cid", cid)).First();
                if (i > 0)
                {
                    return "你已录入过此单位的相同业务类型的往来初始余额";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same duplicate rule for account opening balances, keyed by AID and CID. It does not call
        /// BeforeSavingData, so a used row is not blocked here.
        /// </summary>
        public static string CheckAccountInitBalance(Entities objContext, int bizId, Dictionary<string, object> o)
        {
            object[] values = (object[])o["Values"];
            int? aid = CommonUtil.GetFieldIntValue(values, "AID");
            if (aid.HasValue)
            {
                int? cid = CommonUtil.GetFieldIntValue(values, "CID");
                int i = objContext.ExecuteStoreQuery<int>("select count(ID) from INV_FinancialInitBalance where ID != @id and AID = @aid and CID = @cid",
                        new SqlParameter("@id", bizId), new SqlParameter("@aid", aid), new SqlParameter("@cid", cid)).First();
                if (i > 0)
                {
                    return "你已录入过此账户相同币别的初始余额";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates a purchase bill from a purchase order and returns the new bill ID as a string,
        /// or a message if the order was already converted. The duplicate test, header copy, line
        /// copy and stock updates share one TransactionScope.
        /// </summary>
        public static string ConvertPurchaseOrderToBill(Entities objContext, string orderId)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                // orderId must be an integer string, otherwise int.Parse throws before any SQL
                // runs.
                int orderIntId = int.Parse(orderId);
                // An order counts as converted when any purchase bill carries the order's AutoNum
                // in OrderNo.
                int ct = objContext.ExecuteStoreQuery<int>(@"select count(b.ID) from INV_PurchaseBill b inner join INV_PurchaseOrder o on b.OrderNo=o.AutoNum where o.ID=@id",
                        new SqlParameter("@id", orderIntId)).First();
                if (ct > 0)
                {
                    // Returning here disposes the scope without Complete, but nothing has been
                    // written at this point.
                    return "选择的采购订单已经生成过采购单了，不能再次生成";
                }
                // The bill starts with Status 0 (not yet drawn on), HasPay 0, and NeedPay and
                // Balance equal to the order Total, so payments can later reduce Balance. The
                // second SELECT in the same batch returns the new identity only if the
                // INSERT...SELECT copied a row.
                string sql = @"insert into INV_PurchaseBill(AutoNum,PDate,PID,EmpID,SupplyID,JHDate,CurrencyID,InvNo,SendTo,Note,Discount,Total,PayMode,PayCondition,Period,DueDate,Creator,OrderNo,Status,HasPay,NeedPay,Balance)
                            select @autoNum,PDate,PID,EmpID,SupplyID,JHDate,CurrencyID,InvNo,SendTo,Note,Discount,Total,PayMode,PayCondition,Period,DueDate,Creator, AutoNum, 0, 0.0, Total, Total from INV_PurchaseOrder where ID=@id
                            select ID from INV_PurchaseBill where @@ROWCOUNT > 0 and ID = scope_identity()";
                // The bill number is fetched from AutoNumMan before the insert and passed in as
                // @autoNum; the order's own AutoNum goes into OrderNo, which is what the duplicate
                // test above matches on.
                int newBillId = objContext.ExecuteStoreQuery<int>(sql,
                        new SqlParameter("@autoNum", AutoNumMan.GetNumber(300029, "INV_PurchaseBill")),
                        new SqlParameter("@id", orderIntId)).FirstOrDefault();
                // Copies every order line to the new bill with the same product, warehouse,
                // quantity, price, discount, tax rate and note.
                sql = @"insert into INV_PurchaseDetail(BillID,ProductID,WarehouseID,Amount,Price,Discount,TaxRate,Note)
                    select @billId, ProductID,WarehouseID,Amount,Price,Discount,TaxRate,Note from INV_OrderDetail where OrderID=@orderId";
                objContext.ExecuteStoreCommand(sql,
                        new SqlParameter("@billId", newBillId),
                        new SqlParameter("@orderId", orderIntId));
                // update material balance;
                var mus = objContext.ExecuteStoreQuery<MaterialUpdateEntity>(@"select a.ID,a.ProductID as MID,a.WarehouseID as WID,b.Pdate as BDate, a.Amount from INV_OrderDetail a inner join INV_PurchaseOrder b on a.OrderID=b.ID where b.ID=@id",
                    new SqlParameter("@id", orderIntId));
                // Each order line raises stock (positive amount) in its warehouse from the order's
                // PDate onward, matching AfterSavePurchaseBill's in-warehouse direction.
                foreach (var d in mus)
                {
                    UpdateMaterialAfterInsert(objContext, d.BDate, d.MID, d.WID, d.Amount);
                }
                // Only reaching Complete lets the scope commit; an exception thrown before this
                // line makes disposal roll back the bill, its lines and the balance changes
                // together.
                scope.Complete();
                return newBillId.ToString();
            }
        }

        /// <summary>
        /// Purchase bill post-save: stock comes in (isInWh true) using PDate and ProductID field
        /// names, then multi-account payment rows are applied, and the method returns the result of
        /// that step.
        /// </summary>
        public static string AfterSavePurchaseBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            UpdateMaterial(objContext, isNew, o, true, "PDate", "ProductID");
            return UpdatePayBillBalance(objContext, isNew, bizId, o);
        }
        
        /// <summary>
        /// Applies the second child table's multi-account rows to their source bills: for every row
        /// with AType 1 it lowers the source Balance by the drawn amount. Also used for sale bills.
        /// On an edit with only one child table, all INV_MultiAccountDealDetail rows of the bill
        /// are deleted instead.
        /// </summary>
        public static string UpdatePayBillBalance(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            object[] values = (object[])o["Values"];
            object[] childDatas = (object[])o["ChildDatas"];
            // The multi-account rows live in childDatas[1]; with a single child table there are
            // none to apply.
            if (childDatas.Length > 1)
            {
                object[] pays = (object[])((Dictionary<string, object>)childDatas[1])["Values"];
                foreach (object[] v in pays)
                {
                    // Rows with any AType other than 1 are ignored by this loop.
                    int? type = CommonUtil.GetFieldIntValue(v, "AType");
                    // multi account
                    if (type == 1)
                    {
                        int? cType = CommonUtil.GetFieldIntValue(v, "CType");
                        // CType chooses the source table: 0 and 2 use INV_PartnersInitBalance, 1
                        // uses INV_PayBill, and any other value INV_RecBill. The same codes label
                        // the error text below.
                        string tName = cType == 0 || cType == 2 ? "INV_PartnersInitBalance" : cType == 1 ? "INV_PayBill" : "INV_RecBill";
                        int? mid = CommonUtil.GetFieldIntValue(v, "MID");
                        decimal? amount = CommonUtil.GetFieldDecimalValue(v, "Amount");
                        // By default the update also bumps Status, which is what later makes
                        // CanDeleteOrModify refuse changes to the source row.
                        string updateStatus = "Status=Status+1,";
                        if (!isNew)
                        {
                            decimal? oldAmount = CommonUtil.GetFieldDecimalValue(v, "Amount_Original");
                            // An existing row (positive original amount) applies only the
                            // difference and leaves Status alone. For example, an original 100
                            // edited to 150 draws a further 50, while edited to 80 gives -20 and
                            // returns 20 to the source balance. A null original fails the > 0 test
                            // and is treated as a first draw.
                            if (oldAmount > 0)
                            {
                                amount = amount - oldAmount;
                                updateStatus = string.Empty;
                            }
                        }
                        // The Balance >= @amount guard makes the update touch no row when the
                        // source bill lacks funds, so a result of 0 means insufficient balance.
                        // On the first draw Status+1 marks the source as used, and that blocks
                        // later edits and deletes through CanDeleteOrModify.
                        if (objContext.ExecuteStoreCommand(string.Format("update {0} set " + updateStatus + "Balance=Balance-@amount where id=@id and Balance >= @amount", tName), 
                            new SqlParameter("amount", amount), new SqlParameter("@id", mid)) == 0)
                        {
                            // The message names the source type, the source AutoNum (queried
                            // again) and the amount that failed, which on an edit is the
                            // difference rather than the full amount.
                            string errInfo = string.Format("{0}{1}的余额小于{2}，保存失败",
                                cType == 0 ? "预付单" : cType == 1 ? "付款单" : cType == 2 ? "预收单" : "收款单",
                                objContext.ExecuteStoreQuery<string>(string.Format("select AutoNum from {0} where id=@id", tName), new SqlParameter("@id", mid)).FirstOrDefault(),
                                amount);
                            // Stops at the first failing row; updates already made for earlier
                            // rows in this loop are not reversed by this method.
                            return errInfo;
                        }
                    }
                }
            }
            else
            {
                // In update case
                if (!isNew)
                {
                    // delete all pay bill data
                    objContext.ExecuteStoreCommand("delete INV_MultiAccountDealDetail where BillID=@billId", new SqlParameter("@billId", bizId));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Purchase return post-save: the same detail layout as a purchase bill, but stock goes out
        /// (isInWh false), and no payment rows are processed.
        /// </summary>
        public static string AfterSaveReturnPurchaseBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            UpdateMaterial(objContext, isNew, o, false, "PDate", "ProductID");
            return string.Empty;
        }

        /// <summary>
        /// Returns the open payable documents for a payment form as JSON table INV_BillPayDetail.
        /// Sources are INV_PartnersInitBalance rows (Type 2, BID 4 or 6), purchase bills (Type 0)
        /// and fee bills (Type 1), each with a currency label built from name and rate. The query
        /// shape depends on bizId and the modifying flag, as described below.
        /// </summary>
        public static string GetPayBillList(Entities objContext, string ids)
        {
            // ids has the form "sid_bizId_flag", with flag "1" meaning an existing payment is
            // being edited. Fewer than three parts, or non-numeric first two parts, make this
            // throw.
            string[] parts = ids.Split('_');
            int sid = int.Parse(parts[0]);
            int bizId = int.Parse(parts[1]);
            bool isModifying = parts[2] == "1";
            // Three variants. A new payment (bizId 0) lists bills with Balance > 0 for supplier
            // sid. An edit lists the same bills plus those already paid by payment bizId, adding
            // that payment's own amount back into Balance; for example, Balance 30 and a paid line
            // of 70 show Balance 100 with Amount 70. Viewing lists only the lines recorded for
            // payment bizId.
            string sql = bizId > 0 ? (isModifying ?
            @"select ISNULL(p.ID,0) as ID, b.ID as BillID, 2 as Type, b.BDate as PDate,b.AutoNum,'购货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.Amount as NeedPay, b.Balance+ISNULL(p.Amount, 0.0) as Balance, ISNULL(p.Amount, 0.0) as Amount, b.Note 
from INV_PartnersInitBalance b 
inner join INV_Currency c on b.CID=c.ID
left join INV_BillPayDetail p on b.ID=p.BillID and p.Type=2 and (p.ID is null or p.FeeID=@bizid)
where (b.BID=4 or b.BID=6) and (b.Balance > 0 or (b.Balance+ISNULL(p.Amount, 0.0)) > 0) and b.PID=@id
union all
select ISNULL(p.ID,0) as ID,b.ID as BillID, 0 as Type, b.PDate,b.AutoNum,'购货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+ISNULL(p.Amount, 0.0) as Balance, ISNULL(p.Amount, 0.0) as Amount, b.Note 
from INV_PurchaseBill b 
inner join INV_Currency c on b.CurrencyID=c.ID
left join INV_BillPayDetail p on b.ID=p.BillID and p.Type=0 and (p.ID is null or p.FeeID=@bizid)
where (b.Balance > 0 or (b.Balance+ISNULL(p.Amount, 0.0)) > 0) and b.SupplyID=@id
union all
select ISNULL(p.ID,0) as ID,b.ID as BillID, 1 as Type, b.CDate as PDate,b.AutoNum,'费用支出' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+ISNULL(p.Amount, 0.0) as Balance, ISNULL(p.Amount, 0.0) as Amount, b.Note 
from INV_FeeBill b 
inner join INV_Currency c on b.CID=c.ID
left join INV_BillPayDetail p on b.ID=p.BillID and p.Type=1 and (p.ID is null or p.FeeID=@bizid)
where (b.Balance > 0 or (b.Balance+ISNULL(p.Amount, 0.0)) > 0) and b.SupplyID=@id"
            :
            @"select p.ID,p.BillID,p.Type, b.BDate as PDate,b.AutoNum,'购货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.Amount as NeedPay, b.Balance + p.Amount as Balance ,p.Amount,b.Note from INV_BillPayDetail p
inner join INV_PartnersInitBalance b on p.BillID=b.ID and p.Type=2
inner join INV_Currency c on b.CID=c.ID
where (b.BID=4 or b.BID=6) and FeeID =@id
union all
select p.ID,p.BillID,p.Type, b.PDate,b.AutoNum,'购货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+p.Amount as Balance,p.Amount,b.Note from INV_BillPayDetail p
inner join INV_PurchaseBill b on p.BillID=b.ID and p.Type=0
inner join INV_Currency c on b.CurrencyID=c.ID
where FeeID =@id
union all
select p.ID,p.BillID,p.Type, b.CDate as PDate,b.AutoNum,'费用支出' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+p.Amount as Balance,p.Amount,b.Note from INV_BillPayDetail p
inner join INV_FeeBill b on p.BillID=b.ID and p.Type=1
inner join INV_Currency c on b.CID=c.ID
where FeeID =@id"
            ) :
            @"select 0 as ID, b.ID as BillID, 2 as Type, b.BDate as PDate,b.AutoNum,'购货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.Amount as NeedPay, b.Balance, 0.0 as Amount, b.Note 
from INV_PartnersInitBalance b 
inner join INV_Currency c on b.CID=c.ID
where (b.BID=4 or b.BID=6) and b.Balance > 0 and b.PID=@id
union all
select 0 as ID, b.ID as BillID, 0 as Type, b.PDate,b.AutoNum,'购货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance, 0.0 as Amount, b.Note 
from INV_PurchaseBill b 
inner join INV_Currency c on b.CurrencyID=c.ID
where b.Balance > 0 and b.SupplyID=@id
union all
select 0 as ID, b.ID as BillID, 1 as Type, b.CDate as PDate,b.AutoNum,'费用支出' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance, 0.0 as Amount, b.Note 
from INV_FeeBill b 
inner join INV_Currency c on b.CID=c.ID
where b.Balance > 0 and b.SupplyID=@id";
            // Only the editing query uses both @id (supplier) and @bizid. The other two use @id
            // alone, bound to the payment ID when viewing and to the supplier when creating.
            List<BillToPayEntity> lst;
            if (isModifying && bizId > 0)
            {
                lst = objContext.ExecuteStoreQuery<BillToPayEntity>(sql, new SqlParameter("@id", sid), new SqlParameter("@bizid", bizId)).ToList();
            }
            else
            {
                lst = objContext.ExecuteStoreQuery<BillToPayEntity>(sql, 
                    new SqlParameter("@id", bizId > 0 ? bizId : sid)).ToList();
            }
            return BuildJson(objContext, "INV_BillPayDetail", lst);
        }

        /// <summary>
        /// Serialises a list into the form JSON
        /// {"TableName":..,"Rows":[{"Values":[{"ColName","Value","IDValue"},..]},..]}. Each public
        /// property of T becomes one column named after the property. Int properties listed in
        /// refEntityCol are shown as their reference display text, with the raw ID kept in IDValue.
        /// </summary>
        private static string BuildJson<T>(Entities objContext, string tableName, List<T> es, Dictionary<string, int> refEntityCol = null)
        {
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{\"TableName\":\"")
                .Append(tableName)
                .Append("\",\"Rows\":[");
            // The property array is read once and reused for every row, so all rows list their
            // columns in the same order.
            var pps = typeof(T).GetProperties();
            foreach (var e in es)
            {
                sbJson.Append("{\"Values\":[");
                for (int i = 0; i < pps.Length; i++)
                {
                    sbJson.Append("{");
                    string val = string.Empty;
                    // IDValue stays empty except for reference columns, so the client can tell
                    // plain values from resolved lookups.
                    string idVal = string.Empty;
                    object ev = pps[i].GetValue(e, null);
                    if (ev == null)
                    {
                        // Null becomes an empty Value, not the text "null".
                        val = string.Empty;
                    }
                    else if (ev is DateTime)
                    {
                        // Dates drop the time part and are always written yyyy-MM-dd, whatever the
                        // culture.
                        val = ((DateTime)ev).ToString("yyyy-MM-dd");
                    }
                    else if (ev is int && refEntityCol != null && refEntityCol.ContainsKey(pps[i].Name))
                    {
                        int refColID = refEntityCol[pps[i].Name];
                        // The integer key is passed with the reference column ID to
                        // FormLoadUtil.GetRefColValue, and whatever text it returns becomes the
                        // shown Value.
                        val = FormLoadUtil.GetRefColValue(objContext, refColID, (int)ev);
                        idVal = ev.ToString();
                    }
                    else
                    {
                        // Other values, decimals included, use ToString with the current culture.
                        val = ev.ToString();
                    }
                    // Only Value goes through CommonHelper.EncodeJSON; column names come from
                    // property names, and IDValue is a plain integer string.
                    sbJson.AppendFormat(
                        "\"ColName\":\"{0}\",\"Value\":\"{1}\",\"IDValue\":\"{2}\"",
                        pps[i].Name, CommonHelper.EncodeJSON(val), idVal);
                    sbJson.Append("},");
                }
                // Removes the comma after the last column of the row before closing its Values
                // array.
                sbJson.Length -= 1;
                sbJson.Append("]},");
            }
            // The trailing row comma exists only if at least one row was written, so an empty list
            // yields "Rows":[] intact.
            if (es.Count > 0)
            {
                sbJson.Length -= 1;
            }
            sbJson.Append("]}");
            // The finished JSON text is passed through CommonHelper.EncodeStrForJS before it is
            // returned.
            return CommonHelper.EncodeStrForJS(sbJson.ToString());
        }

        /// <summary>
        /// Lists payment sources a supplier can draw from, as JSON table
        /// INV_MultiAccountDealDetail1: single-currency INV_PayBill rows (CType 1) and
        /// INV_PartnersInitBalance rows with BID 5 (CType 0). The CType values match those
        /// UpdatePayBillBalance maps back to tables.
        /// </summary>
        public static string GetAvailablePayBill(Entities objContext, string ids)
        {
            // ids has the form "bizId|sid"; with fewer than two parts the method returns an empty
            // string without querying.
            string[] parts = ids.Split('|');
            if (parts.Length > 1)
            {
                string bizId = parts[0];
                int sid = int.Parse(parts[1]);
                // IDs are synthesised as -1, -2, … from ROW_NUMBER, so the rows reach the client
                // with non-positive IDs. When bizId is not "0", amounts already drawn by that bill
                // are added back to Balance and shown as Amount, and rows already linked to the
                // bill are kept even when their balance is now zero.
                string sql = bizId == "0" ? 
@"select 0-convert(int,ROW_NUMBER() over (order by BillID)) as ID, * from(select b.ID as BillID,b.Balance, '付款单' + b.AutoNum + '于' + CONVERT(varchar(10), b.CDate, 23) + '付款' + CONVERT(nvarchar(10),b.Total) + '，节余' + CONVERT(varchar(10),b.Balance) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, 0.00 as Amount, 1 as CType
from INV_PayBill b
inner join INV_Currency c on b.CID=c.ID
where b.SupplyID=@sid and b.Balance > 0 and b.MixCurrency=0
union all
select b.ID as BillID,b.Balance, '预付单' + b.AutoNum + '于' + CONVERT(varchar(10), b.BDate, 23) + '付款' + CONVERT(nvarchar(10),b.Amount) + '，节余' + CONVERT(varchar(10),b.Balance) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, 0.00 as Amount, 0 as CType
from INV_PartnersInitBalance b
inner join INV_Currency c on b.CID=c.ID
where b.PID=@sid and b.BID=5 and b.Balance > 0)Temp"
 : 
@"select 0-convert(int,ROW_NUMBER() over (order by BillID)) as ID, * from(select b.ID as BillID,b.Balance+ISNULL(d.Amount, 0.00) as Balance, '付款单' + b.AutoNum + '于' + CONVERT(varchar(10), b.CDate, 23) + '付款' + CONVERT(nvarchar(10),b.Total) + '，节余' + CONVERT(varchar(10),b.Balance+ISNULL(d.Amount, 0.00)) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, ISNULL(d.Amount, 0.00) as Amount, 1 as CType
from INV_PayBill b
inner join INV_Currency c on b.CID=c.ID
left join INV_MultiAccountDealDetail d on b.ID=d.MID and d.BillID=@bizId
where b.SupplyID=@sid and b.MixCurrency=0 and b.Balance > 0 or d.Amount is not null
union all
select b.ID as BillID,b.Balance+ISNULL(d.Amount, 0.00) as Balance, '预付单' + b.AutoNum + '于' + CONVERT(varchar(10), b.BDate, 23) + '付款' + CONVERT(nvarchar(10),b.Amount) + '，节余' + CONVERT(varchar(10),b.Balance+ISNULL(d.Amount, 0.00)) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, ISNULL(d.Amount, 0.00) as Amount, 0 as CType
from INV_PartnersInitBalance b
inner join INV_Currency c on b.CID=c.ID
left join INV_MultiAccountDealDetail d on b.ID=d.MID and d.BillID=@bizId
where b.PID=@sid and b.BID=5 and (b.Balance > 0 or d.Amount is not null))Temp";
                // The bizId test is a string comparison with "0"; any other text goes to the
                // editing query and must parse as an integer.
                var lst = bizId == "0" ? objContext.ExecuteStoreQuery<PayBillEntity>(sql,
                    new SqlParameter("sid", sid)).ToList() :
                objContext.ExecuteStoreQuery<PayBillEntity>(sql,
                    new SqlParameter("@bizId", int.Parse(bizId)), new SqlParameter("sid", sid)).ToList();
                // An empty result gives an empty string rather than a JSON document with no rows.
                if (lst.Count() > 0)
                {
                    return BuildJson(objContext, "INV_MultiAccountDealDetail1", lst);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Loads the AType 0 account rows of a bill as JSON, with MID shown as its reference
        /// display text. It returns an empty string when the bill has none, and billId must parse
        /// as an integer.
        /// </summary>
        public static string GetMultiAccount4Bill(Entities objContext, string billId)
        {
            string sql = @"select ID,MID,Amount,PayMode,RefNo from INV_MultiAccountDealDetail where BillID=@billId and AType=0";
            var lst = objContext.ExecuteStoreQuery<PayAccountEntity>(sql, new SqlParameter("@billId", int.Parse(billId))).ToList();
            if (lst.Count() > 0)
            {
                Dictionary<string, int> refEntityCol = new Dictionary<string, int>();
                refEntityCol.Add("MID", 300004);
                return BuildJson(objContext, "INV_MultiAccountDealDetail", lst, refEntityCol);
            }
            return string.Empty;
        }

        /// <summary>
        /// Payment post-save: for every chosen payable line, takes the paid amount off the source
        /// document's Balance, and stops with a message if a source cannot cover it. Type 0 is a
        /// purchase bill, 1 a fee bill, and anything else an opening balance. Nothing happens
        /// unless there are at least two child tables.
        /// </summary>
        public static string AfterSavePayBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            object[] values = (object[])o["Values"];
            object[] childDatas = (object[])o["ChildDatas"];
            if (childDatas.Length > 1)
            {
                // The chosen bills may be either of the first two child tables, so the table whose
                // TableName is INV_BillPayDetail is picked and the other is ignored.
                object choosedBills = ((Dictionary<string, object>)childDatas[0])["TableName"].ToString() == "INV_BillPayDetail" ? childDatas[0] : childDatas[1];
                object[] chooses = (object[])((Dictionary<string, object>)choosedBills)["Values"];
                foreach (object[] v in chooses)
                {
                    int? type = CommonUtil.GetFieldIntValue(v, "Type");
                    int? billId = CommonUtil.GetFieldIntValue(v, "BillID");
                    decimal? amount = CommonUtil.GetFieldDecimalValue(v, "Amount");

                    string tName = type == 0 ? "INV_PurchaseBill" : type == 1 ? "INV_FeeBill" : "INV_PartnersInitBalance";
                    string updateStatus = string.Empty;
                    int? id = CommonUtil.GetFieldIntValue(v, "ID");
                    // A line with a positive ID was saved before, so only the change since the
                    // original amount is drawn. For example, 60 edited to 45 gives -15, which adds
                    // 15 back to Balance.
                    if (id > 0)
                    {
                        decimal? oldAmount = CommonUtil.GetFieldDecimalValue(v, "Amount_Original");
                        amount = amount - oldAmount;
                    }
                    else
                    {
                        // A new line (ID null, zero or negative) marks its source as used by
                        // bumping Status, and from then on the source cannot be edited or deleted.
                        updateStatus = ", Status=Status+1";
                    }
                    // The Balance >= @amount guard makes the update touch no row when the source
                    // cannot cover the amount, so a result of 0 is treated as insufficient
                    // balance.
                    if (objContext.ExecuteStoreCommand(string.Format("update {0} set Balance=Balance-@amount " + updateStatus + " where ID=@id and Balance >= @amount", tName),
                        new SqlParameter("@amount", amount), new SqlParameter("@id", billId)) == 0)
                    {
                        // The message names the source type, its AutoNum and the failing amount.
                        // Lines handled before the failure keep their balance changes.
                        string errInfo = string.Format("{0}{1}的余额小于付款额{2}，保存失败",
                            type == 0 ? "采购单" : type == 1 ? "费用单" : "初始应付单",
                            objContext.ExecuteStoreQuery<string>(string.Format("select AutoNum from {0} where id=@id", tName), new SqlParameter("@id", billId)).FirstOrDefault(),
                            amount);
                        return errInfo;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Sale-side twin of ConvertPurchaseOrderToBill: copies a sale order into a new sale bill
        /// and its lines in one TransactionScope. It refuses an order already referenced by a
        /// bill's OrderNo and returns the new bill ID as text.
        /// </summary>
        public static string ConvertSaleOrderToBill(Entities objContext, string orderId)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                int orderIntId = int.Parse(orderId);
                int ct = objContext.ExecuteStoreQuery<int>(@"select count(b.ID) from INV_SaleBill b inner join INV_SaleOrder o on b.OrderNo=o.AutoNum where o.ID=@id",
                        new SqlParameter("@id", orderIntId)).First();
                if (ct > 0)
                {
                    return "选择的销售订单已经生成过销售单了，不能再次生成";
                }
                // The bill starts with Status 0, HasRec 0, and NeedPay and Balance equal to the
                // order Total, ready for receipts to reduce Balance.
                string sql = @"insert into INV_SaleBill(AutoNum,PDate,PID,EmpID,ClientID,JHDate,CurrencyID,InvNo,SendTo,Note,Discount,Total,RecMode,RecCondition,Period,DueDate,Creator,OrderNo,Status,HasRec,NeedPay, Balance)
                            select @autoNum,PDate,PID,EmpID,ClientID,JHDate,CurrencyID,InvNo,SendTo,Note,Discount,Total,RecMode,RecCondition,Period,DueDate,Creator, AutoNum, 0,0.0,Total, Total from INV_SaleOrder where ID=@id
                            select ID from INV_SaleBill where @@ROWCOUNT > 0 and ID = scope_identity()";
                int newBillId = objContext.ExecuteStoreQuery<int>(sql,
                        new SqlParameter("@autoNum", AutoNumMan.GetNumber(300041, "INV_SaleBill")),
                        new SqlParameter("@id", orderIntId)).FirstOrDefault();
                sql = @"insert into INV_SaleBillDetail(BillID,ProductID,WarehouseID,Amount,Price,Discount,TaxRate,Note)
                    select @billId, ProductID,WarehouseID,Amount,Price,Discount,TaxRate,Note from INV_SaleDetail where OrderID=@orderId";
                objContext.ExecuteStoreCommand(sql,
                        new SqlParameter("@billId", newBillId),
                        new SqlParameter("@orderId", orderIntId));
                // update material balance;
                var mus = objContext.ExecuteStoreQuery<MaterialUpdateEntity>(@"select a.ID,a.ProductID as MID,a.WarehouseID as WID,b.Pdate as BDate, a.Amount from INV_SaleDetail a inner join INV_SaleOrder b on a.OrderID=b.ID where b.ID=@id",
                    new SqlParameter("@id", orderIntId));
                // Sale lines reduce stock, so each amount is negated before it is applied from the
                // order date onward.
                foreach (var d in mus)
                {
                    UpdateMaterialAfterInsert(objContext, d.BDate, d.MID, d.WID, -d.Amount);
                }
                // Committing only here keeps the bill, its lines and the stock changes
                // all-or-nothing.
                scope.Complete();
                return newBillId.ToString();
            }
        }

        /// <summary>
        /// Sale bill post-save: stock goes out, then the shared multi-account routine takes
        /// received amounts off the selected receipt sources.
        /// </summary>
        public static string AfterSaveSaleBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            UpdateMaterial(objContext, isNew, o, false, "PDate", "ProductID");
            return UpdatePayBillBalance(objContext, isNew, bizId, o);
        }

        /// <summary>
        /// Sale return post-save: goods come back into stock, and no payment rows are processed.
        /// </summary>
        public static string AfterSaveReturnSaleBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            UpdateMaterial(objContext, isNew, o, true, "PDate", "ProductID");
            return string.Empty;
        }

        /// <summary>
        /// Copies the detail lines of a source bill into JSON for a return form. info is
        /// "detailTable|targetTable|billId": lines are read from detailTable where BillID matches,
        /// and targetTable is used only as the JSON TableName.
        /// </summary>
        public static string GetReturnDetails(Entities objContext, string info)
        {
            string[] parts = info.Split('|');
            // detailTable is formatted straight into the SQL text, so it must be a plain
            // identifier of letters, digits and underscores; anything else returns an empty
            // string.
            if (!Regex.IsMatch(parts[0], @"^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return string.Empty;
            }
            // Every line is emitted with ID 0, so the form treats the copies as new rows, and
            // UpdateMaterial will then take its insert path for them.
            var lst = objContext.ExecuteStoreQuery<ReturnDetailEntity>(string.Format(@"select 0 as ID, ProductID,WarehouseID,Amount,Price,Discount,TaxRate from {0} where BillID=@id", parts[0]),
                    new SqlParameter("@id", int.Parse(parts[2]))).ToList();
            // ProductID and WarehouseID are sent as display text, with the raw IDs kept in
            // IDValue.
            Dictionary<string, int> refEntityCol = new Dictionary<string, int>();
            refEntityCol.Add("ProductID", 300009);
            refEntityCol.Add("WarehouseID", 300005);
            return BuildJson(objContext, parts[1], lst, refEntityCol);
        }

        /// <summary>
        /// Receipt-side twin of GetAvailablePayBill: lists a client's single-currency INV_RecBill
        /// rows (CType 3) and INV_PartnersInitBalance rows with BID 2 (CType 2). IDs are
        /// synthesised as negative numbers, and when editing, the amounts already drawn by bizId
        /// are added back to Balance.
        /// </summary>
        public static string GetAvailableRecBill(Entities objContext, string ids)
        {
            string[] parts = ids.Split('|');
            if (parts.Length > 1)
            {
                string bizId = parts[0];
                int sid = int.Parse(parts[1]);
                string sql = bizId == "0" ?
                @"select 0-convert(int,ROW_NUMBER() over (order by BillID)) as ID, * from(select b.ID as BillID,b.Balance, '收款单' + b.AutoNum + '于' + CONVERT(varchar(10), b.CDate, 23) + '收款' + CONVERT(nvarchar(10),b.Total) + '，节余' + CONVERT(varchar(10),b.Balance) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, 0.00 as Amount, 3 as CType
from INV_RecBill b
inner join INV_Currency c on b.CID=c.ID
where b.ClientID=@sid and b.Balance > 0 and b.MixCurrency=0
union all
select b.ID as BillID,b.Balance, '预收单' + b.AutoNum + '于' + CONVERT(varchar(10), b.BDate, 23) + '收款' + CONVERT(nvarchar(10),b.Amount) + '，节余' + CONVERT(varchar(10),b.Balance) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, 0.00 as Amount, 2 as CType
from INV_PartnersInitBalance b
inner join INV_Currency c on b.CID=c.ID
where b.PID=@sid and b.BID=2 and b.Balance > 0)Temp"
 :
@"select 0-convert(int,ROW_NUMBER() over (order by BillID)) as ID, * from(select b.ID as BillID,b.Balance+ISNULL(d.Amount, 0.00) as Balance, '收款单' + b.AutoNum + '于' + CONVERT(varchar(10), b.CDate, 23) + '收款' + CONVERT(nvarchar(10),b.Total) + '，节余' + CONVERT(varchar(10),b.Balance+ISNULL(d.Amount, 0.00)) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, ISNULL(d.Amount, 0.00) as Amount, 3 as CType
from INV_RecBill b
inner join INV_Currency c on b.CID=c.ID
left join INV_MultiAccountDealDetail d on b.ID=d.MID and d.BillID=@bizId
where b.ClientID=@sid and b.MixCurrency=0 and b.Balance > 0 or d.Amount is not null
union all
select b.ID as BillID,b.Balance+ISNULL(d.Amount, 0.00) as Balance, '预收单' + b.AutoNum + '于' + CONVERT(varchar(10), b.BDate, 23) + '收款' + CONVERT(nvarchar(10),b.Amount) + '，节余' + CONVERT(varchar(10),b.Balance+ISNULL(d.Amount, 0.00)) + '，汇率:' + c.Number + '('+ CONVERT(varchar(6),c.Rate) + ')' as Content, c.Rate, ISNULL(d.Amount, 0.00) as Amount, 2 as CType
from INV_PartnersInitBalance b
inner join INV_Currency c on b.CID=c.ID
left join INV_MultiAccountDealDetail d on b.ID=d.MID and d.BillID=@bizId
where b.PID=@sid and b.BID=2 and (b.Balance > 0 or d.Amount is not null))Temp";
                var lst = bizId == "0" ? objContext.ExecuteStoreQuery<PayBillEntity>(sql,
                    new SqlParameter("sid", sid)).ToList() :
                objContext.ExecuteStoreQuery<PayBillEntity>(sql,
                    new SqlParameter("@bizId", int.Parse(bizId)), new SqlParameter("sid", sid)).ToList();
                if (lst.Count() > 0)
                {
                    return BuildJson(objContext, "INV_MultiAccountDealDetail1", lst);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Receipt-side twin of GetPayBillList, returning JSON table INV_BillRecDetail. Sources are
        /// opening balances with BID 1 or 3 (Type 2), sale bills (Type 0) and other receivable
        /// bills (Type 1), and ids has the same "clientId_bizId_flag" form.
        /// </summary>
        public static string GetRecBillList(Entities objContext, string ids)
        {
            string[] parts = ids.Split('_');
            int cid = int.Parse(parts[0]);
            int bizId = int.Parse(parts[1]);
            bool isModifying = parts[2] == "1";
            // The variants are the same as for payments. A new receipt lists open balances, an
            // edit adds the receipt's own amounts back, and viewing shows only the lines of
            // receipt bizId.
            string sql = bizId > 0 ? (isModifying ?
            @"select ISNULL(p.ID,0) as ID, b.ID as BillID, 2 as Type, b.BDate as PDate,b.AutoNum,'销货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.Amount as NeedPay, b.Balance+ISNULL(p.Amount, 0.0) as Balance, ISNULL(p.Amount, 0.0) as Amount, b.Note 
from INV_PartnersInitBalance b 
inner join INV_Currency c on b.CID=c.ID
left join INV_BillRecDetail p on b.ID=p.BillID and p.Type=2 and (p.ID is null or p.FeeID=@bizid)
where (b.BID=1 or b.BID=3) and (b.Balance > 0 or (b.Balance+ISNULL(p.Amount, 0.0)) > 0) and b.PID=@id
union all
select ISNULL(p.ID,0) as ID,b.ID as BillID, 0 as Type, b.PDate,b.AutoNum,'销货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+ISNULL(p.Amount, 0.0) as Balance, ISNULL(p.Amount, 0.0) as Amount, b.Note 
from INV_SaleBill b 
inner join INV_Currency c on b.CurrencyID=c.ID
left join INV_BillRecDetail p on b.ID=p.BillID and p.Type=0 and (p.ID is null or p.FeeID=@bizid)
where (b.Balance > 0 or (b.Balance+ISNULL(p.Amount, 0.0)) > 0) and b.ClientID=@id
union all
select ISNULL(p.ID,0) as ID,b.ID as BillID, 1 as Type, b.CDate as PDate,b.AutoNum,'其他应收' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+ISNULL(p.Amount, 0.0) as Balance, ISNULL(p.Amount, 0.0) as Amount, b.Note 
from INV_RecOtherBill b 
inner join INV_Currency c on b.CID=c.ID
left join INV_BillRecDetail p on b.ID=p.BillID and p.Type=1 and (p.ID is null or p.FeeID=@bizid)
where (b.Balance > 0 or (b.Balance+ISNULL(p.Amount, 0.0)) > 0) and b.ClientID=@id"
            :
            @"select p.ID,p.BillID,p.Type, b.BDate as PDate,b.AutoNum,'销货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.Amount as NeedPay, b.Balance + p.Amount as Balance ,p.Amount,b.Note from INV_BillRecDetail p
inner join INV_PartnersInitBalance b on p.BillID=b.ID and p.Type=2
inner join INV_Currency c on b.CID=c.ID
where (b.BID=1 or b.BID=3) and FeeID =@id
union all
select p.ID,p.BillID,p.Type, b.PDate,b.AutoNum,'销货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+p.Amount as Balance,p.Amount,b.Note from INV_BillRecDetail p
inner join INV_SaleBill b on p.BillID=b.ID and p.Type=0
inner join INV_Currency c on b.CurrencyID=c.ID
where FeeID =@id
union all
select p.ID,p.BillID,p.Type, b.CDate as PDate,b.AutoNum,'其他应收' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance+p.Amount as Balance,p.Amount,b.Note from INV_BillRecDetail p
inner join INV_RecOtherBill b on p.BillID=b.ID and p.Type=1
inner join INV_Currency c on b.CID=c.ID
where FeeID =@id"
            ) :
            @"select 0 as ID, b.ID as BillID, 2 as Type, b.BDate as PDate,b.AutoNum,'销货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.Amount as NeedPay, b.Balance, 0.0 as Amount, b.Note 
from INV_PartnersInitBalance b 
inner join INV_Currency c on b.CID=c.ID
where (b.BID=1 or b.BID=3) and b.Balance > 0 and b.PID=@id
union all
select 0 as ID, b.ID as BillID, 0 as Type, b.PDate,b.AutoNum,'销货' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance, 0.0 as Amount, b.Note 
from INV_SaleBill b 
inner join INV_Currency c on b.CurrencyID=c.ID
where b.Balance > 0 and b.ClientID=@id
union all
select 0 as ID, b.ID as BillID, 1 as Type, b.CDate as PDate,b.AutoNum,'其他应收' as BziType, c.Name+'('+ CONVERT(nvarchar(10), c.Rate)+')' as Currency, b.NeedPay, b.Balance, 0.0 as Amount, b.Note 
from INV_RecOtherBill b 
inner join INV_Currency c on b.CID=c.ID
where b.Balance > 0 and b.ClientID=@id";
            List<BillToPayEntity> lst;
            // Only the editing query takes both parameters; otherwise @id is the receipt ID when
            // viewing or the client ID when creating.
            if (isModifying && bizId > 0)
            {
                lst = objContext.ExecuteStoreQuery<BillToPayEntity>(sql, new SqlParameter("@id", cid), new SqlParameter("@bizid", bizId)).ToList();
            }
            else
            {
                lst = objContext.ExecuteStoreQuery<BillToPayEntity>(sql, 
                    new SqlParameter("@id", bizId > 0 ? bizId : cid)).ToList();
            }
            return BuildJson(objContext, "INV_BillRecDetail", lst);
        }

        /// <summary>
        /// Receipt post-save: mirrors AfterSavePayBill with sale bills (Type 0), other receivable
        /// bills (Type 1) and opening balances. It draws the full amount for new lines and only the
        /// change for saved ones, and stops with a message when a source balance is too small.
        /// </summary>
        public static string AfterSaveRecBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            object[] values = (object[])o["Values"];
            object[] childDatas = (object[])o["ChildDatas"];
            if (childDatas.Length > 1)
            {
                // Picks whichever of the first two child tables is INV_BillRecDetail.
                object choosedBills = ((Dictionary<string, object>)childDatas[0])["TableName"].ToString() == "INV_BillRecDetail" ? childDatas[0] : childDatas[1];
                object[] chooses = (object[])((Dictionary<string, object>)choosedBills)["Values"];
                foreach (object[] v in chooses)
                {
                    int? type = CommonUtil.GetFieldIntValue(v, "Type");
                    int? billId = CommonUtil.GetFieldIntValue(v, "BillID");
                    decimal? amount = CommonUtil.GetFieldDecimalValue(v, "Amount");

                    string tName = type == 0 ? "INV_SaleBill" : type == 1 ? "INV_RecOtherBill" : "INV_PartnersInitBalance";
                    string updateStatus = string.Empty;
                    int? id = CommonUtil.GetFieldIntValue(v, "ID");
                    if (id > 0)
                    {
                        decimal? oldAmount = CommonUtil.GetFieldDecimalValue(v, "Amount_Original");
                        amount = amount - oldAmount;
                    }
                    else
                    {
                        // The first draw marks the source row as used, which blocks later edits
                        // and deletes of it.
                        updateStatus = ", Status=Status+1";
                    }
                    if (objContext.ExecuteStoreCommand(string.Format("update {0} set Balance=Balance-@amount " + updateStatus + " where ID=@id and Balance >= @amount", tName),
                        new SqlParameter("@amount", amount), new SqlParameter("@id", billId)) == 0)
                    {
                        string errInfo = string.Format("{0}{1}的余额小于收款额{2}，保存失败",
                            type == 0 ? "销售单" : type == 1 ? "其他应收单" : "初始应收单",
                            objContext.ExecuteStoreQuery<string>(string.Format("select AutoNum from {0} where id=@id", tName), new SqlParameter("@id", billId)).FirstOrDefault(),
                            amount);
                        return errInfo;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Other inbound document: stock in, using the default BDate and MaterialID field names.
        /// </summary>
        public static string AfterSaveOtherInWarehouseBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            UpdateMaterial(objContext, isNew, o, true);
            return string.Empty;
        }

        /// <summary>
        /// Other outbound document: stock out, using the default field names.
        /// </summary>
        public static string AfterSaveOtherOutWarehouseBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            UpdateMaterial(objContext, isNew, o, false);
            return string.Empty;
        }

        /// <summary>
        /// Applies a bill's detail rows from childDatas[0] to stock. The header date comes from
        /// dateFieldName and its previous value from the matching _Original field, and isInWh
        /// decides the sign: positive for stock in, negative for stock out. Only rows present in
        /// the saved detail table are processed.
        /// </summary>
        private static void UpdateMaterial(Entities objContext, bool isNew, Dictionary<string, object> o, bool isInWh, string dateFieldName = "BDate", string mFieldName = "MaterialID")
        {
            object[] v = (object[])o["Values"];
            DateTime? newBDate = CommonUtil.GetFieldDateTimeValue(v, dateFieldName);
            DateTime? oldBDate = CommonUtil.GetFieldDateTimeValue(v, dateFieldName + "_Original");
            object[] childDatas = (object[])o["ChildDatas"];
            object[] details = (object[])((Dictionary<string, object>)childDatas[0])["Values"];
            foreach (object[] d in details)
            {
                int? mid = CommonUtil.GetFieldIntValue(d, mFieldName);
                int? wid = CommonUtil.GetFieldIntValue(d, "WarehouseID");
                decimal? amount = CommonUtil.GetFieldDecimalValue(d, "Amount");

                int? id = CommonUtil.GetFieldIntValue(d, "ID");
                // Rows with ID <= 0 are new and take the insert path; a null ID fails this test
                // and is handled as an existing row.
                if (id <= 0)
                {
                    // Missing date, material, warehouse or amount makes .Value throw
                    // InvalidOperationException.
                    UpdateMaterialAfterInsert(objContext, newBDate.Value, mid.Value, wid.Value, isInWh ? amount.Value : -amount.Value);
                }
                else
                {
                    int? originalMid = CommonUtil.GetFieldIntValue(d, mFieldName + "_Original");
                    int? originalWid = CommonUtil.GetFieldIntValue(d, "WarehouseID_Original");
                    decimal? originalAmount = CommonUtil.GetFieldDecimalValue(d, "Amount_Original");
                    // The original amount gets the same sign as the new one, so the update path
                    // can reverse exactly what the earlier save applied.
                    UpdateMaterialAfterUpdate(objContext, newBDate, oldBDate, mid, wid, isInWh ? amount.Value : -amount.Value, originalMid, originalWid, isInWh ? originalAmount.Value : -originalAmount.Value);
                }
            }
        }

        /// <summary>
        /// Moves a stock movement that was edited: the old amount is taken off from the old date
        /// onward for the old material and warehouse, then the new amount is added from the new
        /// date onward. A row for the new date is created when missing. Example with rows day 3 =
        /// 10 and day 7 = 15, changing +5 on day 3 into +8 on day 5: after removal day 3 = 5 and
        /// day 7 = 10, the addition makes day 7 = 18, and the inserted day 5 row = 5 + 8 = 13.
        /// </summary>
        private static void UpdateMaterialAfterUpdate(Entities objContext, DateTime? newDate, DateTime? oldDate, int? mid, int? wid, decimal? amount, int? originalMid, int? originalWid, decimal? originalAmount)
        {
            // When nothing changed the SQL is skipped. Dates are compared here with their time
            // part, while the SQL below uses only .Date.
            if (newDate.Value == oldDate.Value
                && mid == originalMid
                && wid == originalWid
                && amount == originalAmount)
            {
                return;
            }
            // The reversal runs before the addition so that a line whose material, warehouse and
            // date are all unchanged still nets to new minus old on every affected row.
            objContext.ExecuteStoreCommand(@"update INV_MaterialBalance set Balance=Balance-@oamount where MaterialID=@omid and WID=@owid and BDate >= @obDate		
	                                                update INV_MaterialBalance set Balance=Balance+@amount where MaterialID=@mid and WID=@wid and BDate >= @bDate	
	                                                if not exists(select ID from INV_MaterialBalance where MaterialID=@mid and WID=@wid and BDate = @bDate)
	                                                begin
                                                        declare @balance decimal(10,2)
                                                        select @balance=Balance from INV_MaterialBalance where MaterialID=@mid and WID=@wid and BDate < @bDate order by BDate
		                                                insert into INV_MaterialBalance(MaterialID,WID,BDate,Balance)values(@mid,@wid,@bDate,@amount+isnull(@balance,0.0))
	                                                end	",
                    new SqlParameter("@omid", originalMid),
                    new SqlParameter("@owid", originalWid),
                    new SqlParameter("@obdate", oldDate.Value.Date),
                    new SqlParameter("@oamount", originalAmount),
                    new SqlParameter("@mid", mid),
                    new SqlParameter("@wid", wid),
                    new SqlParameter("@bdate", newDate.Value.Date),
                    new SqlParameter("@amount", amount));
        }

        /// <summary>
        /// Records a new stock movement: every balance row of the material and warehouse dated on
        /// or after the movement date gains amount, and if no row exists for exactly that date one
        /// is inserted. The new row's value is the latest earlier balance plus amount. Example with
        /// rows day 2 = 4 and day 6 = 9, adding 3 on day 4: day 6 becomes 12 and day 4 is inserted
        /// as 4 + 3 = 7.
        /// </summary>
        private static void UpdateMaterialAfterInsert(Entities objContext, DateTime newDate, int mid, int wid, decimal amount)
        {
            // The update runs before the insert, so the newly created row is not raised a second
            // time. With ORDER BY BDate ascending, @balance keeps the last earlier row, the one
            // nearest before @bDate, and with no earlier row isnull gives 0.
            objContext.ExecuteStoreCommand(@"update INV_MaterialBalance set Balance=Balance+@amount where MaterialID=@mid and WID=@wid and BDate >= @bdate	
	                                                if not exists(select ID from INV_MaterialBalance where MaterialID=@mid and WID=@wid and BDate = @bDate)
	                                                begin
                                                        declare @balance decimal(10,2)
                                                        select @balance=Balance from INV_MaterialBalance where MaterialID=@mid and WID=@wid and BDate < @bDate order by BDate
		                                                insert into INV_MaterialBalance(MaterialID,WID,BDate,Balance)values(@mid,@wid,@bDate,@amount+isnull(@balance,0.0))
	                                                end	",
                    new SqlParameter("@mid", mid),
                    new SqlParameter("@wid", wid),
                    new SqlParameter("@bdate", newDate.Date),
                    new SqlParameter("@amount", amount));
        }

        /// <summary>
        /// Transfer post-save: each line moves Amount of MaterialID out of OutWhID and into InWhID
        /// on the bill date, using the same on-or-after update and create-if-missing steps as
        /// UpdateMaterialAfterInsert for each warehouse. There is no unchanged-line shortcut here,
        /// so every saved line is reapplied.
        /// </summary>
        public static string AfterSaveRequisitionBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            object[] v = (object[])o["Values"];
            DateTime? newBDate = CommonUtil.GetFieldDateTimeValue(v, "BDate");
            DateTime? oldBDate = CommonUtil.GetFieldDateTimeValue(v, "BDate_Original");
            object[] childDatas = (object[])o["ChildDatas"];
            object[] details = (object[])((Dictionary<string, object>)childDatas[0])["Values"];
            foreach (object[] d in details)
            {
                int? mid = CommonUtil.GetFieldIntValue(d, "MaterialID");
                int? inWid = CommonUtil.GetFieldIntValue(d, "InWhID");
                int? outWid = CommonUtil.GetFieldIntValue(d, "OutWhID");
                decimal? amount = CommonUtil.GetFieldDecimalValue(d, "Amount");
                int? id = CommonUtil.GetFieldIntValue(d, "ID");
                // New lines (ID <= 0) only apply the transfer. The two halves declare @balance and
                // @balance1 because a T-SQL variable can be declared only once per batch.
                if (id <= 0)
                {
                    objContext.ExecuteStoreCommand(@"-- out warehouse
                                                    update INV_MaterialBalance set Balance=Balance-@amount where MaterialID=@mid and WID=@outwid and BDate >= @bdate	
	                                                if not exists(select ID from INV_MaterialBalance where MaterialID=@mid and WID=@outwid and BDate = @bDate)
	                                                begin
                                                        declare @balance decimal(10,2)
                                                        select @balance=Balance from INV_MaterialBalance where MaterialID=@mid and WID=@outwid and BDate < @bDate order by BDate
		                                                insert into INV_MaterialBalance(MaterialID,WID,BDate,Balance)values(@mid,@outwid,@bDate,isnull(@balance,0.0)-@amount)
	                                                end

                                                    -- in warehouse
                                                    update INV_MaterialBalance set Balance=Balance+@amount where MaterialID=@mid and WID=@inwid and BDate >= @bdate	
	                                                if not exists(select ID from INV_MaterialBalance where MaterialID=@mid and WID=@inwid and BDate = @bDate)
	                                                begin
                                                        declare @balance1 decimal(10,2)
                                                        select @balance1=Balance from INV_MaterialBalance where MaterialID=@mid and WID=@inwid and BDate < @bDate order by BDate
		                                                insert into INV_MaterialBalance(MaterialID,WID,BDate,Balance)values(@mid,@inwid,@bDate,isnull(@balance1,0.0)+@amount)
	                                                end",
                        new SqlParameter("@mid", mid),
                        new SqlParameter("@outwid", outWid),
                        new SqlParameter("@bdate", newBDate.Value.Date),
                        new SqlParameter("@amount", amount),
                        new SqlParameter("@inwid", inWid));
                }
                else
                {
                    // For saved lines the original transfer is undone first: the old amount goes
                    // back to the original source warehouse and leaves the original target
                    // warehouse. Then the new transfer is applied in the same batch, so unchanged
                    // lines net to zero.
                    int? originalMid = CommonUtil.GetFieldIntValue(d, "MaterialID_Original");
                    int? originalInWid = CommonUtil.GetFieldIntValue(d, "InWhID_Original");
                    int? originalOutWid = CommonUtil.GetFieldIntValue(d, "OutWhID_Original");
                    decimal? originalAmount = CommonUtil.GetFieldDecimalValue(d, "Amount_Original");
                    objContext.ExecuteStoreCommand(@"-- out warehouse
                                                    update INV_MaterialBalance set Balance=Balance+@oamount where MaterialID=@omid and WID=@ooutwid and BDate >= @obdate
                                                    update INV_MaterialBalance set Balance=Balance-@amount where MaterialID=@mid and WID=@outwid and BDate >= @bdate	
	                                                if not exists(select ID from INV_MaterialBalance where MaterialID=@mid and WID=@outwid and BDate = @bDate)
	                                                begin
                                                        declare @balance decimal(10,2)
                                                        select @balance=Balance from INV_MaterialBalance where MaterialID=@mid and WID=@outwid and BDate < @bDate order by BDate
		                                                insert into INV_MaterialBalance(MaterialID,WID,BDate,Balance)values(@mid,@outwid,@bDate,isnull(@balance,0.0)-@amount)
	                                                end

                                                    -- in warehouse
                                                    update INV_MaterialBalance set Balance=Balance-@oamount where MaterialID=@omid and WID=@oinwid and BDate >= @obdate
                                                    update INV_MaterialBalance set Balance=Balance+@amount where MaterialID=@mid and WID=@inwid and BDate >= @bdate	
	                                                if not exists(select ID from INV_MaterialBalance where MaterialID=@mid and WID=@inwid and BDate = @bDate)
	                                                begin
                                                        declare @balance1 decimal(10,2)
                                                        select @balance1=Balance from INV_MaterialBalance where MaterialID=@mid and WID=@inwid and BDate < @bDate order by BDate
		                                                insert into INV_MaterialBalance(MaterialID,WID,BDate,Balance)values(@mid,@inwid,@bDate,isnull(@balance1,0.0)+@amount)
	                                                end",
                        new SqlParameter("@omid", originalMid),
                        new SqlParameter("@ooutwid", originalOutWid),
                        new SqlParameter("@oinwid", originalInWid),
                        new SqlParameter("@obdate", oldBDate.Value.Date),
                        new SqlParameter("@oamount", originalAmount),
                        new SqlParameter("@mid", mid),
                        new SqlParameter("@outwid", outWid),
                        new SqlParameter("@bdate", newBDate.Value.Date),
                        new SqlParameter("@amount", amount),
                        new SqlParameter("@inwid", inWid));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Assembly post-save: the header product named by Components in WID gains Amount, and each
        /// part line (PartID in its own WID) loses its Amount, all dated CDate. The header uses
        /// isNew to choose the insert or update path, while each line uses its own ID.
        /// </summary>
        public static string AfterSaveConvertBill(Entities objContext, bool isNew, int bizId, Dictionary<string, object> o)
        {
            object[] v = (object[])o["Values"];
            DateTime? newBDate = CommonUtil.GetFieldDateTimeValue(v, "CDate");
            DateTime? oldBDate = CommonUtil.GetFieldDateTimeValue(v, "CDate_Original");

            // add parent update.
            int? parentMid = CommonUtil.GetFieldIntValue(v, "Components");
            int? parentWid = CommonUtil.GetFieldIntValue(v, "WID");
            // The header quantities are read as integers and widened to decimal when they are
            // passed on, so any fraction in the stored value is not kept.
            int? parentAmount = CommonUtil.GetFieldIntValue(v, "Amount");

            if (isNew)
            {
                UpdateMaterialAfterInsert(objContext, newBDate.Value, parentMid.Value, parentWid.Value, parentAmount.Value);
            }
            else
            {
                int? originalpMid = CommonUtil.GetFieldIntValue(v, "Components_Original");
                int? originalpWid = CommonUtil.GetFieldIntValue(v, "WID_Original");
                int? originalpAmount = CommonUtil.GetFieldIntValue(v, "Amount_Original");
                // The header goes through the shared update routine, so an unchanged header with
                // an unchanged date writes nothing.
                UpdateMaterialAfterUpdate(objContext, newBDate, oldBDate, parentMid, parentWid, parentAmount, originalpMid, originalpWid, originalpAmount);
            }

            object[] childDatas = (object[])o["ChildDatas"];
            object[] details = (object[])((Dictionary<string, object>)childDatas[0])["Values"];
            foreach (object[] d in details)
            {
                int? mid = CommonUtil.GetFieldIntValue(d, "PartID");
                int? wid = CommonUtil.GetFieldIntValue(d, "WID");
                decimal? amount = CommonUtil.GetFieldDecimalValue(d, "Amount");
                int? id = CommonUtil.GetFieldIntValue(d, "ID");
                if (id <= 0)
                {
                    // Parts are consumed, so their amounts are negated on the insert path, and
                    // both new and original amounts are negated on the update path.
                    UpdateMaterialAfterInsert(objContext, newBDate.Value, mid.Value, wid.Value, -amount.Value);
                }
                else
                {
                    int? originalMid = CommonUtil.GetFieldIntValue(d, "PartID_Original");
                    int? originalWid = CommonUtil.GetFieldIntValue(d, "WID_Original");
                    decimal? originalAmount = CommonUtil.GetFieldDecimalValue(d, "Amount_Original");
                    UpdateMaterialAfterUpdate(objContext, newBDate, oldBDate, mid, wid, -amount, originalMid, originalWid, -originalAmount);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds an inbound detail table from inventory analysis rows whose V10 parses to a value
        /// above zero. A V10 that is present but not numeric makes decimal.Parse throw.
        /// </summary>
        public static string BuildInWhDetail4InventoryAnalysis(Entities objContext)
        {
            var lst = DataMan.GetInventoryAnalysisData().Where(d => d.V10 != null && decimal.Parse(d.V10) > 0.0m);
            return BuildDetail4InventoryAnalysis(objContext, lst, true);
        }

        /// <summary>
        /// Builds an outbound detail table from rows whose V10 is below zero; rows with exactly
        /// zero go to neither builder.
        /// </summary>
        public static string BuildOutWhDetail4InventoryAnalysis(Entities objContext)
        {
            var lst = DataMan.GetInventoryAnalysisData().Where(d => d.V10 != null && decimal.Parse(d.V10) < 0.0m);
            return BuildDetail4InventoryAnalysis(objContext, lst, false);
        }

        /// <summary>
        /// Hand-builds the same JSON shape as BuildJson for INV_OtherInWhDetail or
        /// INV_OtherOutWhDetail. Each row has ID 0, warehouse and material as text with their IDs,
        /// the material's OutPrice as Price, and the quantity. Rows whose warehouse name or
        /// material number finds no match are silently skipped.
        /// </summary>
        private static string BuildDetail4InventoryAnalysis(Entities objContext, IEnumerable<ListQueryDataEntity> list, bool isInWh)
        {
            StringBuilder sbJson = new StringBuilder();
            sbJson.Append("{\"TableName\":\"").Append(isInWh ? "INV_OtherInWhDetail" : "INV_OtherOutWhDetail").Append("\",\"Rows\":[");
            // temp Dictionary
            Dictionary<string, NumberNameEntity> whs = new Dictionary<string, NumberNameEntity>();
            Dictionary<string, NumberNameEntityEx> ms = new Dictionary<string, NumberNameEntityEx>();
            // Tracks whether any row was written, because skipped rows mean the input count cannot
            // decide whether a trailing comma exists.
            bool added = false;
            foreach (var d in list)
            {
                var w = GetWhID(objContext, d.V1, whs);
                if (w == null)
                {
                    continue;
                }
                var m = GetMaterialID(objContext, d.V2, ms);
                if (m == null)
                {
                    continue;
                }
                sbJson.Append("{\"Values\":[{\"ColName\":\"ID\",\"Value\":\"0\",\"IDValue\":\"\"},{");
                // Value is whatever the looked-up entity's ToString returns, and IDValue is its
                // ID.
                sbJson.AppendFormat("\"ColName\":\"WarehouseID\",\"Value\":\"{0}\",\"IDValue\":\"{1}\"", w, w.ID);
                sbJson.Append("},{");
                sbJson.AppendFormat("\"ColName\":\"MaterialID\",\"Value\":\"{0}\",\"IDValue\":\"{1}\"", m, m.ID);
                sbJson.Append("},{");
                sbJson.AppendFormat("\"ColName\":\"Price\",\"Value\":\"{0}\",\"IDValue\":\"\"", m.Amount);
                sbJson.Append("},{");
                // Outbound quantities are negated so the form always receives a positive amount;
                // inbound values pass through as the original text.
                sbJson.AppendFormat("\"ColName\":\"Amount\",\"Value\":\"{0}\",\"IDValue\":\"\"", isInWh ? d.V10 : (-decimal.Parse(d.V10)).ToString());
                sbJson.Append("}]},");
                added = true;
            }
            if (added)
            {
                sbJson.Length -= 1;
            }
            sbJson.Append("]}");
            return sbJson.ToString();
        }

        /// <summary>
        /// Resolves a warehouse by exact Name through the cache, returning the first match or null.
        /// </summary>
        private static NumberNameEntity GetWhID(Entities objContext, string whName, Dictionary<string, NumberNameEntity> whs)
        {
            if (!whs.ContainsKey(whName))
            {
                whs.Add(whName, objContext.ExecuteStoreQuery<NumberNameEntity>("select ID, Number, Name from INV_WareHouse where Name=@name", new SqlParameter("@name", whName)).FirstOrDefault());
            }

            return whs[whName];
        }

        /// <summary>
        /// Resolves a material by AutoNum through the cache; OutPrice is read into Amount so the
        /// caller can use it as the line price.
        /// </summary>
        private static NumberNameEntityEx GetMaterialID(Entities objContext, string mNum, Dictionary<string, NumberNameEntityEx> ms)
        {
            if (!ms.ContainsKey(mNum))
            {
                ms.Add(mNum, objContext.ExecuteStoreQuery<NumberNameEntityEx>("select ID,AutoNum as Number, Name, OutPrice as Amount from INV_Material where AutoNum=@num", new SqlParameter("@num", mNum)).FirstOrDefault());
            }
            return ms[mNum];
        }

        /// <summary>
        /// Save guard: new records (bizId 0 or less) always pass, and existing ones are checked
        /// against the table named by MainTable.
        /// </summary>
        public static string BeforeSavingData(Entities objContext, int bizId, Dictionary<string, object> o)
        {
            if (bizId > 0)
            {
                return CheckDataOnModifyOrDelete(objContext, bizId, o["MainTable"].ToString(), false);
            }
            return string.Empty;
        }

        /// <summary>
        /// Delete guard for list views, with the same rules as editing but worded for deletion.
        /// </summary>
        public static string BeforeDeleteListData(Entities objContext, int id, string tableName)
        {
            return CheckDataOnModifyOrDelete(objContext, id, tableName, true);
        }

        /// <summary>
        /// Only the seven tables listed can be locked; any other table name passes. Each case pairs
        /// a message about the document having been paid, received or used with the Status test.
        /// </summary>
        private static string CheckDataOnModifyOrDelete(Entities objContext, int id, string tableName, bool isDelete)
        {
            bool canOperate = true;
            string message = string.Empty;
            string operateStr = isDelete ? "删除" : "修改";
            // The case names are also the only table names this method passes into
            // CanDeleteOrModify's SQL text.
            switch (tableName)
            {
                case "INV_PurchaseBill":
                    message = "选择的采购单已有付款单支付，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
                case "INV_FeeBill":
                    message = "选择的费用支出单已有付款单支付，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
                case "INV_PayBill":
                    message = "选择的付款单已作为预付单支付了费用，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
                case "INV_PartnersInitBalance":
                    message = "该初始余额已发生业务，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
                case "INV_SaleBill":
                    message = "选择的销售单已有收款单收款，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
                case "INV_RecOtherBill":
                    message = "选择的其他应收单已有收款单收款，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
                case "INV_RecBill":
                    message = "选择的收款单已作为预收单收取了费用，不能" + operateStr;
                    canOperate = CanDeleteOrModify(objContext, id, tableName);
                    break;
            }
            // An empty string allows the operation; otherwise the caller gets the message for this
            // table.
            return canOperate ? string.Empty : message;
        }

        /// <summary>
        /// A row may change only while Status is 0, meaning nothing has drawn on it yet. A missing
        /// row also reads as 0 and is allowed. tableName is concatenated into the SQL text, so
        /// callers pass fixed table names.
        /// </summary>
        public static bool CanDeleteOrModify(Entities objContext, int id, string tableName)
        {
            return objContext.ExecuteStoreQuery<int>("select Status from " + tableName + " where ID=@id", new SqlParameter("@id", id)).FirstOrDefault() == 0;
        }

        /// <summary>
        /// Recomputes a project's totals. Income is sale bill totals plus other receivable amounts
        /// minus sale return totals, and cost is purchase bill totals plus fee amounts minus
        /// purchase return totals. IncomeDiff and CostOver store planned minus actual; for example,
        /// sales 500, other income 100 and returns 50 give income 550, so PreIncome 600 leaves
        /// IncomeDiff 50.
        /// </summary>
        public static string CalculateProjectBalance(Entities objContext, string id)
        {
            int projId = int.Parse(id);
            string sql = @"select SUM(a.Total) from(
select Total from INV_SaleBill where PID=@pid union all
select Amount from INV_RecOtherBill where ProjectID=@pid union all
select -Total from INV_ReturnSaleBill where PID=@pid)a";
            // SUM over no rows is NULL, which arrives as a null decimal and is treated as 0 in the
            // update.
            decimal? income = objContext.ExecuteStoreQuery<decimal?>(sql, new SqlParameter("@pid", projId)).FirstOrDefault();
            sql = @"select SUM(a.Total) from(
select Total from INV_PurchaseBill where PID=@pid union all
select Amount from INV_FeeBill where ProjectID=@pid union all
select -Total from INV_ReturnPurBill where PID=@pid)a";
            decimal? cost = objContext.ExecuteStoreQuery<decimal?>(sql, new SqlParameter("@pid", projId)).FirstOrDefault();
            // Both figures are written in one statement, so IncomeDiff and CostOver are always
            // refreshed together. The method always returns an empty string.
            objContext.ExecuteStoreCommand("update INV_Project set IncomeDiff=PreIncome-@income, CostOver=ProCost-@cost where ID=@id",
                new SqlParameter("@income", income ?? 0.00m), new SqlParameter("@cost", cost ?? 0.00m), new SqlParameter("@id", projId));
            return string.Empty;
        }
    }
}
