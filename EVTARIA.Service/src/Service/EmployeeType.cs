namespace EVTARIA.Service
{
    /// <summary>
    /// 员工类型 (HR_Employee.EmpType): the kinds the domain sync gives an employee. 4 is the
    /// dismissed employee that the server's employee lists leave out (EmpType != 4).
    /// </summary>
    enum EmployeeType
    {
        /// <summary>正式</summary>
        Formal = 1,

        /// <summary>离职</summary>
        Dismission = 4
    }
}
