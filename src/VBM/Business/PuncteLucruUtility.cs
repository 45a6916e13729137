using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using VBM.Base.Business.MaintainUser;
using VBM.Repository;
using VBM.Repository.VBMCompany;

namespace VBM.Base.Business.MaintainPuncteLucru
{
    /// <summary>
    /// The work points (puncte de lucru) of the partners, and their users, in the company database.
    /// </summary>
    public class PuncteLucruUtility
    {
        public PunctLucru GetPLByID(int id)
        {
            using (var db = VBMDatabase.Company())
            {
                return VBMDatabase.Get<PunctLucru>(db, id);
            }
        }

        /// <summary>
        /// Inserts the work point when ID_PunctLucru is 0, else updates it.
        /// </summary>
        /// <returns>the work point's id</returns>
        public int AddEditPL(PunctLucru punctLucru)
        {
            using (var db = VBMDatabase.Company())
            {
                return VBMDatabase.Save(db, punctLucru);
            }
        }

        /// <returns>1 when the user is linked to the work point; 0 when there is no such user or work point, or they are linked already</returns>
        public int AddPLUser(int userId, int punctLucruId)
        {
            if (UserUtility.GetUserbyUserId(userId) == null) return 0;
            using (var db = VBMDatabase.Company())
            {
                return db.Execute(
                    "INSERT INTO \"PunctLucruUser\" SELECT \"ID_PunctLucru\", @userId FROM \"PunctLucru\" WHERE \"ID_PunctLucru\" = @punctLucruId ON CONFLICT DO NOTHING",
                    new { userId, punctLucruId });
            }
        }

        /// <param name="what">2 selects the work points of partner; any other value selects all work points</param>
        public DataTable GetAllPL(int what, Partner partner)
        {
            DataTable table = new DataTable();
            using (var db = VBMDatabase.Company())
            {
                table.Load(db.ExecuteReader(
                    "SELECT * FROM \"PunctLucru\" WHERE @what <> 2 OR \"ID_Partner\" = @partner ORDER BY \"ID_PunctLucru\"",
                    new { what, partner = partner.ID_Partner }));
            }
            return table;
        }

        public List<PunctLucru> GetByPartner(int partnerId)
        {
            using (var db = VBMDatabase.Company())
            {
                return db.Query<PunctLucru>(
                    "SELECT * FROM \"PunctLucru\" WHERE \"ID_Partner\" = @partnerId ORDER BY \"ID_PunctLucru\"", new { partnerId }).ToList();
            }
        }
    }
}
