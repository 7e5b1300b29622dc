namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Kinds of elevator a status report can be about; each kind stands for one of the report's
    /// IsNewElevator / IsMaintenanceElevator / IsWarrentyElevator flags.
    /// </summary>
    public enum ElevatorTypeNames
    {
        New = 1,
        Contract = 2,
        Warranty = 3
    }
}
