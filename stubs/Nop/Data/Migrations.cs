// Stand-in for the host platform's migration helpers (Nop.Data.Migrations, Nop.Data.Mapping): the migration
// attribute, entity builders and Create.TableFor, on FluentMigrator.
using System.Globalization;
using System.Reflection;
using FluentMigrator;
using FluentMigrator.Builders.Create;
using FluentMigrator.Builders.Create.Table;
using FluentMigrator.Expressions;
using Nop.Data.Mapping;
using Nop.Core;
using Nop.Data.Mapping.Builders;

namespace Nop.Data.Migrations
{
    public enum UpdateMigrationType { Data, Localization, Settings }

    public enum MigrationProcessType { NoMatter, Installation, Update, NoDependencies }

    /// <summary>A migration whose version is its date; the host runs it at install or update as its process type says.</summary>
    public partial class NopMigrationAttribute : MigrationAttribute
    {
        public NopMigrationAttribute(string dateTime, string description, MigrationProcessType targetMigrationProcess = MigrationProcessType.NoMatter)
            : base(GetVersion(dateTime), description)
        {
            TargetMigrationProcess = targetMigrationProcess;
        }

        public NopMigrationAttribute(string dateTime, string nopVersion, UpdateMigrationType updateMigrationType, MigrationProcessType targetMigrationProcess = MigrationProcessType.NoMatter)
            : base(GetVersion(dateTime), $"{nopVersion} {updateMigrationType}")
        {
            TargetMigrationProcess = targetMigrationProcess;
        }

        public MigrationProcessType TargetMigrationProcess { get; }

        private static long GetVersion(string dateTime) =>
            DateTime.ParseExact(dateTime, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm:ss:fffffff" }, CultureInfo.InvariantCulture).Ticks;
    }

    public static partial class MigrationExtensions
    {
        /// <summary>Creates the table of an entity: a column for each property, then the entity's builder.</summary>
        public static ICreateTableWithColumnSyntax TableFor<TEntity>(this ICreateExpressionRoot expressionRoot) where TEntity : BaseEntity
        {
            var type = typeof(TEntity);
            var builder = expressionRoot.Table(NameCompatibilityManager.GetTableName(type)) as CreateTableExpressionBuilder;
            builder.WithColumn(nameof(BaseEntity.Id)).AsInt32().PrimaryKey().Identity();
            // Every property gets a column before the entity's builder runs, so a builder that
            // declares a column already added here defines it a second time; the platform runs the
            // builder first and adds columns only for the properties the builder left out.
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.Name != nameof(BaseEntity.Id) && p.CanWrite && SqliteNopDataProvider.IsColumnType(p.PropertyType)))
            {
                var column = builder.WithColumn(property.Name);
                var propertyType = property.PropertyType;
                var nullable = !propertyType.IsValueType || Nullable.GetUnderlyingType(propertyType) != null;
                var clrType = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
                ICreateTableColumnOptionOrWithColumnSyntax typed = clrType switch
                {
                    _ when clrType == typeof(string) => column.AsString(int.MaxValue),
                    _ when clrType == typeof(bool) => column.AsBoolean(),
                    _ when clrType == typeof(decimal) => column.AsDecimal(18, 4),
                    _ when clrType == typeof(double) || clrType == typeof(float) => column.AsDouble(),
                    _ when clrType == typeof(long) => column.AsInt64(),
                    _ when clrType == typeof(DateTime) || clrType == typeof(DateTimeOffset) => column.AsDateTime2(),
                    _ when clrType == typeof(Guid) => column.AsGuid(),
                    _ when clrType == typeof(byte[]) => column.AsBinary(int.MaxValue),
                    _ => column.AsInt32()
                };
                if (nullable)
                    typed.Nullable();
                else
                    typed.NotNullable().WithDefaultValue(Activator.CreateInstance(clrType) is DateTime ? new DateTime(1900, 1, 1) : Activator.CreateInstance(clrType));
            }

            var builderType = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name?.StartsWith("Nop") == true)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.IsClass && !t.IsAbstract && typeof(NopEntityBuilder<TEntity>).IsAssignableFrom(t));
            if (builderType != null)
                ((IEntityBuilder)Activator.CreateInstance(builderType)).MapEntity(builder);

            return builder;
        }
    }
}

namespace Nop.Data.Mapping
{
    public static partial class NameCompatibilityManager
    {
        /// <summary>
        /// Always gives the plain type name; the platform first looks the type up in its table of
        /// renamed tables and falls back to the type name only when it is not there.
        /// </summary>
        public static string GetTableName(Type type) => type.Name;

    }
}

namespace Nop.Data.Mapping.Builders
{
    public partial interface IEntityBuilder
    {
        void MapEntity(CreateTableExpressionBuilder table);
    }

    public abstract partial class NopEntityBuilder<TEntity> : IEntityBuilder where TEntity : BaseEntity
    {
        public abstract void MapEntity(CreateTableExpressionBuilder table);
    }
}
