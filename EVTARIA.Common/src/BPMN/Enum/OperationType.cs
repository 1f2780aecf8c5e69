/*
 * Defines integer codes 1 to 5 for operation kinds; 0 has no name.
 */
namespace EVTARIA.BPMN.Enum
{
    public enum OperationType
    {
        Login = 1,
        Insert = 2,
        Update = 3,
        Delete = 4,
        Release = 5
    }
}
