/*
 * Checks the two Entity Framework contexts against the loaded schema. In the first test, a user
 * with a new group is saved, read back with its group through Include, and then updated. In the
 * second, an entity definition is saved with two columns and reloaded. Each test writes through
 * one context, disposes it, and then reads through fresh contexts, so the asserts see what the
 * database stored rather than objects still tracked in memory. Random suffixes on numbers and
 * table names keep reruns from matching rows left by earlier runs.
 */
using System;
using System.Linq;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// The two ObjectContexts against the schema that test.sh loads (src/DBScript/load.sh) into the
    /// local SQL Server stand-in. DB.qfc can't be read (its key is a placeholder), so the tests
    /// register the database the way the site does once DB.qfc is read: SessionHelper.CurrentDB.
    /// </summary>
    public class DataModelTests
    {
        /// <summary>
        /// The static constructor runs once before the first test of the class, so the database is
        /// registered before any context is created.
        /// </summary>
        static DataModelTests()
        {
            TestDatabase.Register();
        }

        [Fact]
        public void UserIsSavedAndReadBackWithItsGroup()
        {
            // The first eight hex digits of a new Guid give a value such as T3f9a0c1b, so Single
            // below can match only this run's user.
            string number = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int id;
            using (var ctx = new Entities())
            {
                var group = new Sys_UserGroup { Name = "测试组" };
                ctx.Sys_User.AddObject(new Sys_User
                {
                    Number = number, Name = "张三", Password = SecurityHelper.EncryptString("123"), PwdExpireDays = 30,
                    PwdChangeDate = new DateTime(2012, 3, 4, 5, 6, 7), Sys_UserGroup = group
                });
                ctx.SaveChanges();
                // Only the generated ID is carried into the later contexts; it is read back by the
                // unique number once the save has assigned it.
                id = ctx.Sys_User.Single(u => u.Number == number).ID;
            }
            using (var ctx = new Entities())
            {
                var user = ctx.Sys_User.Include("Sys_UserGroup").Single(u => u.ID == id);
                Assert.Equal("张三", user.Name);
                Assert.Equal(new DateTime(2012, 3, 4, 5, 6, 7), user.PwdChangeDate);
                Assert.True(SecurityHelper.CompareByteArray(SecurityHelper.EncryptString("123"), user.Password));
                // Forbidden and EmpID were never set, so these two lines check the stored
                // defaults: false and null.
                Assert.False(user.Forbidden);
                Assert.Null(user.EmpID);
                Assert.Equal("测试组", user.Sys_UserGroup.Name);
                // The foreign key column must agree with the group that Include loaded through the
                // navigation property.
                Assert.Equal(user.GroupID, user.Sys_UserGroup.ID);

                user.Forbidden = true;
                ctx.SaveChanges();
            }
            using (var ctx = new Entities())
            {
                Assert.True(ctx.Sys_User.Single(u => u.ID == id).Forbidden);
            }
        }

        [Fact]
        public void EntityDesignLoadsAnEntityWithItsColumns()
        {
            string table = "T_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var ctx = new EntityDesignEntities())
            {
                var entity = new MD_Entity { Name = "测试实体", TableName = table, EntityType = 1 };
                entity.MD_EntityColumns.Add(new MD_EntityColumns { Name = "编号", FieldName = "Number", DataType = 2, FieldLength = 50, FieldOrder = 1 });
                entity.MD_EntityColumns.Add(new MD_EntityColumns { Name = "金额", FieldName = "Amount", DataType = 3, FieldOrder = 2, AllowNull = true });
                ctx.MD_Entity.AddObject(entity);
                ctx.SaveChanges();
            }
            using (var ctx = new EntityDesignEntities())
            {
                var entity = ctx.MD_Entity.Include("MD_EntityColumns").Single(e => e.TableName == table);
                // Sorted by FieldOrder, the field names come back as Number then Amount, the order
                // in which the columns were added.
                Assert.Equal(new[] { "Number", "Amount" }, entity.MD_EntityColumns.OrderBy(c => c.FieldOrder).Select(c => c.FieldName));
                Assert.Equal(50, entity.MD_EntityColumns.First(c => c.FieldName == "Number").FieldLength);
                // Each loaded column's back reference must be the very same tracked entity
                // instance, not a second copy.
                Assert.All(entity.MD_EntityColumns, c => Assert.Same(entity, c.MD_Entity));
            }
        }
    }
}
