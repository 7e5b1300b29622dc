using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_contract_value
    /// </summary>
    public class elev_art_contract_value : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        ///<example>All-In-One E4 Sperm ETSC Lock 2</example>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        ///<example>Nulla facilisi. Vestibulum sit amet fermentum orci. Aliquam faucibus tortor sed nulla imperdiet pulvinar. Vestibulum leo lacus, placerat vel blandit et, ullamcorper et ligula.</example>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the Body
        /// </summary>
        ///<example>Nulla facilisi. Vestibulum sit amet fermentum orci. Aliquam faucibus tortor sed nulla imperdiet pulvinar. Vestibulum leo lacus, placerat vel blandit et, ullamcorper et ligula. Quisque est dui.</example>
        public string Body { get; set; }

        /// <summary>
        /// Gets or sets the DefaultRecord
        /// </summary>
        ///<example>FALSE</example>
        public bool? DefaultRecord { get; set; }

        /// <summary>
        /// Gets or sets the SumWithoutTax
        /// </summary>
        ///<example>60</example>
        public decimal? SumWithoutTax { get; set; }

        /// <summary>
        /// Gets or sets the Tax
        /// </summary>
        ///<example>60</example>
        public decimal? Tax { get; set; }

        /// <summary>
        /// Gets or sets the TotalWithTax
        /// </summary>
        ///<example>60</example>
        public decimal? TotalWithTax { get; set; }

        /// <summary>
        /// Gets or sets the WrittenPrice
        /// </summary>
        ///<example>????? ?????? ??????</example>
        public string WrittenPrice { get; set; }

        /// <summary>
        /// Gets or sets the CorporateId
        /// </summary>
        ///<example>654</example>
        public int? CorporateId { get; set; }

        /// <summary>
        /// Gets or sets the virtual path of the PDF (localized per language)
        /// </summary>
        public string virtual_physical_path { get; set; }

        /// <summary>
        /// Gets or sets the virtual path of the signed PDF (localized per language)
        /// </summary>
        public string signed_virtual_physical_path { get; set; }
    }
}
