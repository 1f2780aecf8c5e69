using System;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;

/// <summary>
/// The database that test.sh loads ($EVTARIA_DB) into the local SQL Server stand-in (on $SQLSERVER_PORT,
/// as stubs/SqlServer/start.sh), registered the way the site and the service register it once DB.qfc
/// is read (DB.qfc can't be read: its key is a placeholder). Linked into each test project that reaches
/// the database through SessionHelper.CurrentDB.
/// </summary>
internal static class TestDatabase
{
    internal static void Register()
    {
        SessionHelper.CurrentDB = new DBEntity
        {
            ID = 1, Name = "test", Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330"),
            DBName = Environment.GetEnvironmentVariable("EVTARIA_DB") ?? "EVTARIA", VerificationMode = false, UserName = "sa", Password = "sa"
        };
    }
}
