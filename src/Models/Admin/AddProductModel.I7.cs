namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// The record the picked products go to, for the door, stop and stage type popups and the plate and door lookups
    /// </summary>
    public partial record AddProductModel
    {
        public int ElevDoorTypeId { get; set; }

        public int ElevStopTypeId { get; set; }

        /// <summary>
        /// Value given to each product linked to the stop type
        /// </summary>
        public decimal ElevValue { get; set; }

        public int ElevStageTypeId { get; set; }

        public int ElevGenInternalPlateId { get; set; }

        /// <summary>
        /// Name typed in the external door product lookup
        /// </summary>
        public string SearchProductName { get; set; }
    }
}
