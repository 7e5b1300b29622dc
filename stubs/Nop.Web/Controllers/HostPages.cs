// Stand-in for the host's pages that carry the plug-in's widgets: the public home page and admin edit pages of an
// address, a customer, a product and a customer role. Each renders the plug-in's widget zones with the entity's
// model; posting a page publishes the model as the host does (ModelReceivedEvent), so the plug-in saves its fields.
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Data;
using Nop.Services.Events;
using Nop.Web.Framework.Events;
using Nop.Web.Framework.Infrastructure;
using Nop.Web.Framework.Models;

namespace Nop.Web.Host.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index() => View("~/Views/Home/Index.cshtml");
    }

    public record HostPageModel(string Title, BaseNopEntityModel Model, IList<string> Zones);

    [Area("Admin")]
    public abstract class HostEntityPageController<TEntity, TModel> : Controller where TEntity : BaseEntity where TModel : BaseNopEntityModel, new()
    {
        protected abstract IList<string> Zones { get; }

        protected abstract TModel ToModel(TEntity entity);

        public async Task<IActionResult> Edit(int id, [FromServices] IRepository<TEntity> repository)
        {
            var entity = await repository.GetByIdAsync(id);
            if (entity == null)
                return NotFound();
            return View("~/Views/HostAdmin/Edit.cshtml", new HostPageModel($"{typeof(TEntity).Name} {id}", ToModel(entity), Zones));
        }

        [HttpPost]
        public async Task<IActionResult> Edit(int id, [FromServices] IRepository<TEntity> repository, [FromServices] IEventPublisher eventPublisher)
        {
            var entity = await repository.GetByIdAsync(id);
            if (entity == null)
                return NotFound();
            // In this stub the model is built from the stored entity, not bound from the posted
            // form, and the entity is not saved, unlike nopCommerce, whose edit action binds the
            // posted model and updates the entity.
            await eventPublisher.PublishAsync(new ModelReceivedEvent<BaseNopModel>(ToModel(entity), ModelState));
            return RedirectToAction("Edit", new { id });
        }
    }

    public class AddressController : HostEntityPageController<Core.Domain.Common.Address, Areas.Admin.Models.Common.AddressModel>
    {
        protected override IList<string> Zones => new[] { AdminWidgetZones.AddressDetailsBottom };
        protected override Areas.Admin.Models.Common.AddressModel ToModel(Core.Domain.Common.Address entity) =>
            new() { Id = entity.Id, FirstName = entity.FirstName, LastName = entity.LastName, Email = entity.Email, City = entity.City, Address1 = entity.Address1 };
    }

    public class CustomerController : HostEntityPageController<Core.Domain.Customers.Customer, Areas.Admin.Models.Customers.CustomerModel>
    {
        protected override IList<string> Zones => new[] { AdminWidgetZones.CustomerDetailsBlock };
        protected override Areas.Admin.Models.Customers.CustomerModel ToModel(Core.Domain.Customers.Customer entity) =>
            new() { Id = entity.Id, Email = entity.Email, FirstName = entity.FirstName, LastName = entity.LastName };
    }

    public class ProductController : HostEntityPageController<Core.Domain.Catalog.Product, Areas.Admin.Models.Catalog.ProductModel>
    {
        protected override IList<string> Zones => new[] { AdminWidgetZones.ProductDetailsBlock };
        protected override Areas.Admin.Models.Catalog.ProductModel ToModel(Core.Domain.Catalog.Product entity) =>
            new() { Id = entity.Id, Name = entity.Name, Sku = entity.Sku, Price = entity.Price, StockQuantity = entity.StockQuantity, Published = entity.Published };
    }

    public class CustomerRoleController : HostEntityPageController<Core.Domain.Customers.CustomerRole, Areas.Admin.Models.Customers.CustomerRoleModel>
    {
        protected override IList<string> Zones => new[] { AdminWidgetZones.CustomerRoleDetailsTop };
        protected override Areas.Admin.Models.Customers.CustomerRoleModel ToModel(Core.Domain.Customers.CustomerRole entity) =>
            new() { Id = entity.Id, Name = entity.Name, SystemName = entity.SystemName };
    }
}
