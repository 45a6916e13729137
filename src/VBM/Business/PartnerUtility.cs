using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using VBM.Repository;
using VBM.Repository.VBMCompany;

namespace VBM.Base.Business.MaintainPartner
{
    /// <summary>
    /// Partners (clients and suppliers) of the company database.
    /// </summary>
    public class PartnerUtility
    {
        /// <summary>
        /// The partner types by ID_CustomersSuppliers, in the words UtilizatorController uses for them.
        /// </summary>
        private static readonly string[] Types = { "dont_know", "client", "furnizor", "mixt" };

        public Partner GetPartnerByID(int id)
        {
            using (var db = VBMDatabase.Company())
            {
                return VBMDatabase.Get<Partner>(db, id);
            }
        }

        /// <returns>the new partner's id, or 0 when a partner of the same name and CIF exists already</returns>
        public int AddPartner(Partner partner)
        {
            using (var db = VBMDatabase.Company())
            {
                if (db.ExecuteScalar<int?>(
                    "SELECT 1 FROM \"Partner\" WHERE \"Name\" = @Name AND \"CIF\" IS NOT DISTINCT FROM @CIF", partner) != null) return 0;
                return VBMDatabase.Save(db, partner);
            }
        }

        /// <returns>false when there is no partner id</returns>
        public bool EditPartner(Partner partner, int id)
        {
            partner.ID_Partner = id;
            using (var db = VBMDatabase.Company())
            {
                return VBMDatabase.Save(db, partner) != 0;
            }
        }

        /// <param name="id">the partner type, ID_CustomersSuppliers (1 client, 2 furnizor, 3 mixt), as AddEdit's form sets it</param>
        public List<Partner> GetAllPartner(int id)
        {
            using (var db = VBMDatabase.Company())
            {
                return db.Query<Partner>(
                    "SELECT * FROM \"Partner\" WHERE \"ID_CustomersSuppliers\" = @id ORDER BY \"ID_Partner\"", new { id }).ToList();
            }
        }

        public string GetPartenerType(int? idCustomersSuppliers)
        {
            int type = idCustomersSuppliers ?? 0;
            return type > 0 && type < Types.Length ? Types[type] : Types[0];
        }

        /// <param name="type">a type as GetPartenerType names it; a mixt partner has the statuses of both clients and suppliers</param>
        public List<PartnerStatu> GetPartnerStatusByIdCustomersSuppliers(string type)
        {
            int id = Array.IndexOf(Types, type);
            using (var db = VBMDatabase.Company())
            {
                return db.Query<PartnerStatu>(
                    "SELECT * FROM \"PartnerStatus\" WHERE \"ID_CustomersSuppliers\" = @id OR @id = 3 ORDER BY \"ID_PartnerStatus\"",
                    new { id }).ToList();
            }
        }
    }
}
