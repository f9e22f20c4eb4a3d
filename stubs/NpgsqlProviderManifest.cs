// Stand-in EF6 provider for PostgreSQL (NuGet serves no EF6 provider here): the provider manifest,
// mapping the model's EDM types to the store types in ProviderManifest.xml and back.
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public NpgsqlProviderManifest()
            : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("ProviderManifest.xml")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edmType = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            switch (storeType.EdmType.Name)
            {
                case "varchar":
                    return TypeUsage.CreateStringTypeUsage(edmType, true, false, (int)storeType.Facets["MaxLength"].Value);
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edmType, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            switch (((PrimitiveType)edmType.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    Facet maxLength;
                    if (edmType.Facets.TryGetValue("MaxLength", false, out maxLength) && !maxLength.IsUnbounded && maxLength.Value != null)
                    {
                        return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar"], true, false, (int)maxLength.Value);
                    }
                    return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["text"]);
                case PrimitiveTypeKind.Int32:
                    return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["integer"]);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["timestamp"]);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["bytea"]);
                default:
                    // In this stub, any other kind, such as Boolean, Decimal, Double or Guid,
                    // throws, whereas the Npgsql EF6 provider maps these to PostgreSQL types.
                    throw new NotSupportedException("No PostgreSQL type for " + edmType.EdmType.Name);
            }
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // This stub always throws here. The Npgsql EF6 provider instead returns the store
            // schema definition and mapping XML for these requests.
            throw new NotSupportedException(informationType);
        }
    }
}
