// Stand-in for the host program's start: what the host does for a plug-in, plainly.
using System.Reflection;
using System.Text.Json;
using AutoMapper;
using FluentMigrator.Runner;
using LinqToDB;
using LinqToDB.Async;
using LinqToDB.Data;
using Microsoft.AspNetCore.Mvc.Razor.RuntimeCompilation;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;
using Nop.Core.Infrastructure;
using Nop.Core.Infrastructure.Mapper;
using Nop.Data;
using Nop.Data.Migrations;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.ScheduleTasks;
using Nop.Services.Security;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Mvc.Routing;

namespace Nop.Web.Host
{
    public class PluginHost
    {
        private readonly IConfiguration _configuration;
        private readonly string _connectionString;
        private readonly List<INopStartup> _startups;

        public PluginHost(IConfiguration configuration, IWebHostEnvironment environment)
        {
            _configuration = configuration;
            var databaseFile = Path.GetFullPath(Path.Combine(environment.ContentRootPath, configuration["Nop:DatabaseFile"] ?? "App_Data/nop.db"));
            Directory.CreateDirectory(Path.GetDirectoryName(databaseFile)!);
            _connectionString = $"Data Source={databaseFile}";
            PluginPath = Path.GetFullPath(Path.Combine(environment.ContentRootPath, configuration["Nop:PluginsPath"] ?? "../../src"));
            var descriptor = JsonDocument.Parse(File.ReadAllText(Path.Combine(PluginPath, "plugin.json"))).RootElement;
            SystemName = descriptor.GetProperty("SystemName").GetString();
            PluginAssembly = Assembly.Load(Path.GetFileNameWithoutExtension(descriptor.GetProperty("FileName").GetString()!));
            _startups = PluginAssembly.GetTypes()
                .Where(t => typeof(INopStartup).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                .Select(t => (INopStartup)Activator.CreateInstance(t)).OrderBy(s => s.Order).ToList();
        }

        public string PluginPath { get; }
        public string SystemName { get; }
        public Assembly PluginAssembly { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton(this);
            services.AddHttpContextAccessor();
            services.AddControllersWithViews()
                .AddApplicationPart(PluginAssembly)
                .AddRazorRuntimeCompilation(options =>
                    options.FileProviders.Add(new PluginFileProvider($"/Plugins/{SystemName}/", PluginPath)));
            services.Configure<Microsoft.AspNetCore.Mvc.MvcOptions>(o => o.Filters.Add(new Microsoft.AspNetCore.Mvc.IgnoreAntiforgeryTokenAttribute()));

            // The data goes to a SQLite file here, while nopCommerce itself runs on SQL Server,
            // MySQL or PostgreSQL data providers.
            services.AddScoped<INopDataProvider>(_ => new SqliteNopDataProvider(_connectionString));
            services.AddScoped(typeof(IRepository<>), typeof(EntityRepository<>));
            // This stub caches nothing, so every cached read goes to the database; nopCommerce
            // registers a memory or distributed cache manager here instead.
            services.AddSingleton<IStaticCacheManager, NoCacheManager>();
            services.AddScoped<IWorkContext, WorkContext>();
            services.AddScoped<IStoreContext, StoreContext>();
            services.AddScoped<IWebHelper, WebHelper>();
            services.AddScoped<ILanguageService, LanguageService>();
            services.AddScoped<ILocalizationService, LocalizationService>();
            services.AddScoped<ILocalizedEntityService, LocalizedEntityService>();
            services.AddScoped<ILocalizedModelFactory, LocalizedModelFactory>();
            services.AddScoped<ICustomerService, CustomerService>();
            services.AddScoped<IPermissionService, PermissionService>();
            services.AddScoped<ISettingService, SettingService>();
            services.AddScoped<ICustomerActivityService, CustomerActivityService>();
            services.AddScoped<Nop.Services.Logging.ILogger, DefaultLogger>();
            services.AddScoped<INotificationService, NotificationService>();
            services.AddScoped<IMessageTemplateService, MessageTemplateService>();
            services.AddScoped<IQueuedEmailService, QueuedEmailService>();
            services.AddScoped<IScheduleTaskService, ScheduleTaskService>();
            services.AddScoped<ITokenizer, Tokenizer>();
            services.AddScoped<IEncryptionService, EncryptionService>();
            //every settings class, loaded through the setting service, for the classes that ask for one
            var loadSetting = typeof(ISettingService).GetMethod(nameof(ISettingService.LoadSettingAsync))!;
            // Each settings class is loaded for store 0, so only the values shared by all stores
            // are seen; nopCommerce loads them for the current store once its database is
            // installed.
            foreach (var settingsType in typeof(BaseEntity).Assembly.GetTypes().Concat(PluginAssembly.GetTypes())
                .Where(t => typeof(Nop.Core.Configuration.ISettings).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
                services.AddScoped(settingsType, sp => ((dynamic)loadSetting.MakeGenericMethod(settingsType).Invoke(sp.GetRequiredService<ISettingService>(), new object[] { 0 })!).GetAwaiter().GetResult());
            services.AddScoped<IEmailAccountService, EmailAccountService>();
            services.AddScoped<IWorkflowMessageService, WorkflowMessageService>();
            services.AddScoped<Nop.Services.Helpers.IDateTimeHelper, Nop.Services.Helpers.DateTimeHelper>();
            services.AddScoped<Nop.Services.Catalog.IProductService, Nop.Services.Catalog.ProductService>();
            services.AddScoped<Nop.Services.Catalog.ICategoryService, Nop.Services.Catalog.CategoryService>();
            services.AddScoped<Nop.Services.Stores.IStoreService, Nop.Services.Stores.StoreService>();
            services.AddScoped<Nop.Services.Stores.IStoreMappingService, Nop.Services.Stores.StoreMappingService>();
            services.AddScoped<Nop.Services.Common.IGenericAttributeService, Nop.Services.Common.GenericAttributeService>();
            services.AddScoped<Nop.Services.Common.IAddressService, Nop.Services.Common.AddressService>();
            services.AddScoped<Nop.Services.Media.IPictureService, Nop.Services.Media.PictureService>();
            services.AddScoped<Nop.Services.Media.IDownloadService, Nop.Services.Media.DownloadService>();
            services.AddScoped<Nop.Services.Directory.ICountryService, Nop.Services.Directory.CountryService>();
            services.AddScoped<Nop.Services.Events.IEventPublisher, Nop.Services.Events.EventPublisher>();
            services.AddScoped<Nop.Services.Seo.IUrlRecordService, Nop.Services.Seo.UrlRecordService>();
            services.AddScoped<Nop.Services.ExportImport.IExportManager, Nop.Services.ExportImport.ExportManager>();
            services.AddScoped<Nop.Services.ExportImport.IImportManager, Nop.Services.ExportImport.ImportManager>();
            services.AddScoped<Nop.Services.Orders.IOrderService, Nop.Services.Orders.OrderService>();
            services.AddScoped<Nop.Services.Tax.ITaxCategoryService, Nop.Services.Tax.TaxCategoryService>();
            services.AddScoped<Nop.Services.Vendors.IVendorService, Nop.Services.Vendors.VendorService>();
            services.AddScoped<Nop.Services.Shipping.IShippingService, Nop.Services.Shipping.ShippingService>();
            services.AddScoped<Nop.Services.Shipping.Date.IDateRangeService, Nop.Services.Shipping.Date.DateRangeService>();
            services.AddScoped<Nop.Services.Discounts.IDiscountService, Nop.Services.Discounts.DiscountService>();
            services.AddScoped<Nop.Web.Areas.Admin.Factories.IBaseAdminModelFactory, Nop.Web.Areas.Admin.Factories.BaseAdminModelFactory>();

            foreach (var startup in _startups)
                startup.ConfigureServices(services, _configuration);

            var profiles = PluginAssembly.GetTypes()
                .Where(t => typeof(IOrderedMapperProfile).IsAssignableFrom(t) && typeof(Profile).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (Profile)Activator.CreateInstance(t)).OrderBy(p => ((IOrderedMapperProfile)p).Order).ToList();
            AutoMapperConfiguration.Init(new MapperConfiguration(cfg =>
            {
                foreach (var profile in profiles)
                    cfg.AddProfile(profile);
            }));
        }

        public async Task ConfigureAsync(WebApplication app)
        {
            EngineContext.ServiceProvider = app.Services;
            EngineContext.HttpContextAccessor = app.Services.GetRequiredService<IHttpContextAccessor>();

            await CreateHostDatabaseAsync();
            await InstallPluginAsync(app.Services);

            app.UseStaticFiles();
            app.UseRouting();
            foreach (var startup in _startups)
                startup.Configure(app);

            var routeProviders = PluginAssembly.GetTypes().Append(typeof(Nop.Web.Infrastructure.AdminRouteProvider))
                .Where(t => typeof(IRouteProvider).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                .Select(t => (IRouteProvider)Activator.CreateInstance(t)).OrderByDescending(p => p.Priority);
            foreach (var routeProvider in routeProviders)
                routeProvider.RegisterRoutes(app);
        }

        /// <summary>Creates the tables of the host's entities and seeds one language, one store and the administrator.</summary>
        private async Task CreateHostDatabaseAsync()
        {
            using var provider = new SqliteNopDataProvider(_connectionString);
            var db = provider.Connection;
            var createTable = typeof(PluginHost).GetMethod(nameof(CreateTable), BindingFlags.NonPublic | BindingFlags.Static)!;
            foreach (var type in typeof(BaseEntity).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(BaseEntity).IsAssignableFrom(t)))
                createTable.MakeGenericMethod(type).Invoke(null, new object[] { db });

            if (await db.GetTable<Language>().AnyAsync())
                return;

            await db.InsertAsync(new Language { Name = "English", LanguageCulture = "en-US", UniqueSeoCode = "en", Published = true, DisplayOrder = 1 });
            await db.InsertAsync(new Nop.Core.Domain.Messages.EmailAccount { Email = "store@localhost", DisplayName = "Eevator store", Host = "localhost", Port = 25 });
            await db.InsertAsync(new Setting { Name = "emailaccountsettings.defaultemailaccountid", Value = "1" });
            await db.InsertAsync(new Store { Name = "Eevator store", Url = "http://localhost/", DefaultLanguageId = 1, DisplayOrder = 1 });
            var admin = new Customer
            {
                CustomerGuid = Guid.NewGuid(), Username = "admin@yourstore.com", Email = "admin@yourstore.com", FirstName = "John", LastName = "Smith",
                Active = true, CreatedOnUtc = DateTime.UtcNow, LastActivityDateUtc = DateTime.UtcNow, RegisteredInStoreId = 1
            };
            admin.Id = await db.InsertWithInt32IdentityAsync(admin);
            foreach (var roleName in new[] { NopCustomerDefaults.AdministratorsRoleName, NopCustomerDefaults.RegisteredRoleName, NopCustomerDefaults.GuestsRoleName })
            {
                var roleId = await db.InsertWithInt32IdentityAsync(new CustomerRole { Name = roleName, SystemName = roleName, Active = true, IsSystemRole = true });
                if (roleName != NopCustomerDefaults.GuestsRoleName)
                    await db.InsertAsync(new CustomerCustomerRoleMapping { CustomerId = admin.Id, CustomerRoleId = roleId });
            }
        }

        private static void CreateTable<T>(DataConnection db) where T : class => db.CreateTable<T>(tableOptions: TableOptions.CreateIfNotExists);

        /// <summary>Installs the plug-in once: its install migrations, then its InstallAsync.</summary>
        private async Task InstallPluginAsync(IServiceProvider services)
        {
            // Here the installed state is a setting, and the plug-in is installed at start-up;
            // nopCommerce records installed plug-ins in its own plug-ins file and installs them
            // from the admin plug-in list.
            var marker = $"installedplugins.{SystemName}".ToLowerInvariant();
            using var scope = services.CreateScope();
            var settingService = scope.ServiceProvider.GetRequiredService<ISettingService>();
            if (await settingService.GetSettingByKeyAsync(marker, false))
                return;

            RunMigrations(MigrationProcessType.Installation);

            await CreatePlugin(scope.ServiceProvider).InstallAsync();
            await settingService.SetSettingAsync(marker, true);
        }

        /// <summary>Makes the plug-in's instance (its BasePlugin class) with the services of a scope.</summary>
        public BasePlugin CreatePlugin(IServiceProvider services) =>
            (BasePlugin)ActivatorUtilities.CreateInstance(services, PluginAssembly.GetTypes().First(t => typeof(BasePlugin).IsAssignableFrom(t) && !t.IsAbstract));

        /// <summary>Applies the plug-in's migrations meant for the given process (and those meant for any).</summary>
        public void RunMigrations(MigrationProcessType processType)
        {
            using var provider = new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(rb => rb.AddSQLite().WithGlobalConnectionString(_connectionString).ScanIn(PluginAssembly).For.Migrations())
                .BuildServiceProvider(false);
            var runner = (MigrationRunner)provider.GetRequiredService<IMigrationRunner>();
            foreach (var migration in runner.MigrationLoader.LoadMigrations().Values)
            {
                var attribute = migration.Migration.GetType().GetCustomAttribute<NopMigrationAttribute>();
                var target = attribute?.TargetMigrationProcess ?? MigrationProcessType.NoMatter;
                if (target != processType && target != MigrationProcessType.NoMatter)
                    continue;
                if (runner.VersionLoader.VersionInfo.HasAppliedMigration(migration.Version))
                    continue;
                runner.ApplyMigrationUp(migration, true);
            }
        }
    }
}
