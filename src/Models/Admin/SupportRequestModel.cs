using System;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a support request model list
    /// </summary>
    public partial record SupportRequestListModel : BasePagedListModel<SupportRequestModel>
    {
    }

    /// <summary>
    /// Represents a support request model
    /// </summary>
    public partial record SupportRequestModel : BaseNopEntityModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the customer information (name / email)
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Customer")]
        public string CustomerInfo { get; set; }
        /// <summary>
        /// This carries the customer key next to the display text in CustomerInfo. Unlike the other
        /// fields, it has no display resource.
        /// </summary>
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the store name
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Store")]
        public string StoreName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show store name column
        /// </summary>
        public bool ShowStoreName { get; set; }

        /// <summary>
        /// Gets or sets the message text
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.MessageText")]
        public string MessageText { get; set; }


        /// <summary>
        /// Gets or sets the reply text
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ReplyText")]
        public string ReplyText { get; set; }


        /// <summary>
        /// Gets or sets the rating
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Rating")]
        public int Rating { get; set; }

        /// <summary>
        /// Gets or sets the created date
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Gets or sets the updated date
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        #endregion
    }

    /// <summary>
    /// Represents a support requests priority model
    /// </summary>
    public partial record SupportRequestsPriorityModel : BaseNopEntityModel
    {
        #region Properties

        /// <summary>
        /// The property and its resource key share the spelling "Hight", so renaming one means
        /// changing the other and the stored locale resource together. The key sits under
        /// CustomerRoles, and Id comes from BaseNopEntityModel.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.CustomerRoles.Fields.SupportRequestHightPriority")]
        public bool SupportRequestHightPriority { get; set; }

        #endregion
    }
}
