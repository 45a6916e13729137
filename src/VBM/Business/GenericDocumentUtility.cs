using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using VBM.Repository;
using VBM.Repository.VBMCompany;

namespace VBM.Base.Business.MaintainGestiune.MaintainGenericDocument
{
    /// <summary>
    /// Orders (comenzi) and their documents in the company database. A user's open order (comanda deschisa) is a BDC in
    /// StatusDeschisa; it becomes a BDC proper (StatusBDC), goes on through statuses 3 and 4 to StatusEmis (confirmat-emis),
    /// and the emitted BDCs together become one BDCC that holds their lines, while they stay in StatusInBDCC.
    /// </summary>
    public class GenericDocumentUtility
    {
        public const int TipBDC = 1;
        public const int TipBDCC = 2;

        public const int StatusDeschisa = 1;
        public const int StatusBDC = 2;
        public const int StatusEmis = 5;
        public const int StatusInBDCC = 6;

        /// <summary>
        /// Adds the article line to the user's open order, which it creates when the user has none.
        /// </summary>
        public bool AddDetaliuInBDC(int userId, int specificId, int cantitate)
        {
            using (var db = VBMDatabase.Company())
            {
                int order = db.ExecuteScalar<int?>(
                    "SELECT \"ID_GestiuneDocument\" FROM \"GestiuneDocument\" WHERE \"ID_DocumentType\" = @tip AND \"ID_DocumentStatus\" = @status AND \"ID_User\" = @userId",
                    new { tip = TipBDC, status = StatusDeschisa, userId })
                    ?? VBMDatabase.Save(db, new GestiuneDocument() { ID_DocumentType = TipBDC, ID_DocumentStatus = StatusDeschisa, ID_User = userId, DocumentDate = DateTime.Now });

                return VBMDatabase.Save(db, new GestiuneDocumentDetaliu() { ID_GestiuneDocument = order, ID_Specific = specificId, Quantity = cantitate }) != 0;
            }
        }

        /// <param name="id">the open order that becomes a BDC</param>
        /// <returns>false when no open order has that id</returns>
        public bool TrecereComenziDeschiseInBDC(int id)
        {
            using (var db = VBMDatabase.Company())
            {
                return db.Execute(
                    "UPDATE \"GestiuneDocument\" SET \"ID_DocumentStatus\" = @StatusBDC WHERE \"ID_GestiuneDocument\" = @id AND \"ID_DocumentType\" = @TipBDC AND \"ID_DocumentStatus\" = @StatusDeschisa",
                    new { id, StatusBDC, TipBDC, StatusDeschisa }) > 0;
            }
        }

        /// <returns>false when there is no document id</returns>
        public bool EditStatusDocument(int id, int status)
        {
            using (var db = VBMDatabase.Company())
            {
                return db.Execute(
                    "UPDATE \"GestiuneDocument\" SET \"ID_DocumentStatus\" = @status WHERE \"ID_GestiuneDocument\" = @id", new { id, status }) > 0;
            }
        }

        /// <summary>
        /// Makes one BDCC (in StatusBDC) with the lines of all emitted BDCs, which go to StatusInBDCC.
        /// </summary>
        /// <returns>false when no BDC is emitted</returns>
        public bool TrecereComenziEmiseInBDCC()
        {
            using (var db = VBMDatabase.Company())
            {
                return db.Execute(
                    "WITH emise AS (UPDATE \"GestiuneDocument\" SET \"ID_DocumentStatus\" = @StatusInBDCC WHERE \"ID_DocumentType\" = @TipBDC AND \"ID_DocumentStatus\" = @StatusEmis RETURNING \"ID_GestiuneDocument\"), " +
                    "bdcc AS (INSERT INTO \"GestiuneDocument\" (\"ID_DocumentType\", \"ID_DocumentStatus\", \"DocumentDate\") SELECT @TipBDCC, @StatusBDC, now() WHERE EXISTS (SELECT 1 FROM emise) RETURNING \"ID_GestiuneDocument\") " +
                    "INSERT INTO \"GestiuneDocumentDetaliu\" (\"ID_GestiuneDocument\", \"ID_Specific\", \"Quantity\") " +
                    "SELECT bdcc.\"ID_GestiuneDocument\", d.\"ID_Specific\", d.\"Quantity\" FROM bdcc, \"GestiuneDocumentDetaliu\" d WHERE d.\"ID_GestiuneDocument\" IN (SELECT * FROM emise)",
                    new { StatusInBDCC, TipBDC, StatusEmis, TipBDCC, StatusBDC }) > 0;
            }
        }

        /// <param name="statuses">the statuses to list; null lists the documents of every status</param>
        public List<GestiuneDocument> GetAllDocumentsByTypeAndStatus(int tip, List<int> statuses)
        {
            using (var db = VBMDatabase.Company())
            {
                return db.Query<GestiuneDocument>(
                    "SELECT * FROM \"GestiuneDocument\" WHERE \"ID_DocumentType\" = @tip" +
                    (statuses == null ? "" : " AND \"ID_DocumentStatus\" = ANY(@statuses)") + " ORDER BY \"ID_GestiuneDocument\"",
                    new { tip, statuses = statuses == null ? null : statuses.ToArray() }).ToList();
            }
        }

        /// <returns>the document with its lines, or null</returns>
        public GestiuneDocument GetDocumentByID(int id)
        {
            using (var db = VBMDatabase.Company())
            {
                GestiuneDocument document = VBMDatabase.Get<GestiuneDocument>(db, id);
                if (document != null)
                    document.Details = db.Query<GestiuneDocumentDetaliu>(
                        "SELECT * FROM \"GestiuneDocumentDetaliu\" WHERE \"ID_GestiuneDocument\" = @id ORDER BY \"ID_GestiuneDocumentDetaliu\"", new { id }).ToList();
                return document;
            }
        }
    }
}
