using AutoMapper;
using Nop.Core.Infrastructure.Mapper;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Infrastructure
{
    /// <summary>
    /// Represents AutoMapper configuration for plugin models
    /// </summary>
    public class MapperConfiguration : Profile, IOrderedMapperProfile
    {
        #region Ctor

        public MapperConfiguration()
        {
            CreateMap<elev_bank, ElevBankModel>();
            CreateMap<ElevBankModel, elev_bank>();

            // I11: changed-parts assays and their notes, status reports, dismissal notices, receipt reports
            CreateMap<elev_changed_parts_assay, ElevChangedPartsAssayModel>();
            CreateMap<ElevChangedPartsAssayModel, elev_changed_parts_assay>();
            CreateMap<elev_changed_parts_assay_detail, ElevChangedPartsAssayDetailModel>();
            CreateMap<ElevChangedPartsAssayDetailModel, elev_changed_parts_assay_detail>();
            CreateMap<elev_changed_parts_assay_note, ElevChangedPartsAssayNoteModel>();
            CreateMap<ElevChangedPartsAssayNoteModel, elev_changed_parts_assay_note>();
            CreateMap<elev_changed_parts_assay_note_detail, ElevChangedPartsAssayNoteDetailModel>();
            CreateMap<ElevChangedPartsAssayNoteDetailModel, elev_changed_parts_assay_note_detail>();
            CreateMap<elev_status_report, ElevStatusReportModel>();
            CreateMap<ElevStatusReportModel, elev_status_report>();
            CreateMap<elev_status_report_changed_item, ElevStatusReportChangedItemModel>();
            CreateMap<ElevStatusReportChangedItemModel, elev_status_report_changed_item>();
            CreateMap<elev_dismissal_notice, ElevDismissalNoticeModel>();
            CreateMap<ElevDismissalNoticeModel, elev_dismissal_notice>();
            CreateMap<elev_receipt_report, ElevReceiptReportModel>();
            CreateMap<ElevReceiptReportModel, elev_receipt_report>();
            CreateMap<elev_receipt_report_pledge, ElevReceiptReportPledgeModel>();
            CreateMap<ElevReceiptReportPledgeModel, elev_receipt_report_pledge>();
            CreateMap<Nop.Core.Domain.Catalog.Product, Nop.Web.Areas.Admin.Models.Catalog.ProductModel>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the order
        /// </summary>
        public int Order => 1;

        #endregion
    }
}
