using Dapper;
using VBM.Repository;

namespace VBM.Base.Business.MaintainCity
{
    /// <summary>
    /// The cities (CityCatalog) of the company database.
    /// </summary>
    public class CityUtility
    {
        /// <returns>the new city's id</returns>
        public int AddCity(string localitate, string judet, int tara)
        {
            using (var db = VBMDatabase.Company())
            {
                return db.ExecuteScalar<int>(
                    "INSERT INTO \"CityCatalog\" (\"Name\", \"County\", \"ID_Country\") VALUES (@localitate, @judet, @tara) RETURNING \"ID_CityCatalog\"",
                    new { localitate, judet, tara });
            }
        }
    }
}
