using System;
using System.Collections.Generic;

// Rows of the company database (CacheUI.Instance.CurrentCompany.Db_Name), App_Data/VBMCompany.sql
namespace VBM.Repository.VBMCompany
{
    public class Partner
    {
        public int ID_Partner { get; set; }
        public int ID_PartnerAccount { get; set; }
        /// <summary>1 client, 2 furnizor, 3 mixt</summary>
        public int? ID_CustomersSuppliers { get; set; }
        public int? ID_PartnerStatusClient { get; set; }
        public int? ID_PartnerStatusProvider { get; set; }
        public string Name { get; set; }
        public string CI { get; set; }
        public string TVACode { get; set; }
        public string CIF { get; set; }
        public bool PayerTVA { get; set; }
        public int ID_CityCatalog { get; set; }
        public string Address { get; set; }
        public string AddressDetails { get; set; }
        public string PostalCode { get; set; }
        public string Tel1 { get; set; }
        public string Tel1Network { get; set; }
        public bool TVA_PayerIncomes { get; set; }
        public string BankCont { get; set; }
        public string BankName { get; set; }
        public string Observatie { get; set; }
    }

    public class PartnerStatu
    {
        public int ID_PartnerStatus { get; set; }
        /// <summary>the partner type the status is for: 1 client, 2 furnizor</summary>
        public int ID_CustomersSuppliers { get; set; }
        public string Name { get; set; }
    }

    public class PunctLucru
    {
        public int ID_PunctLucru { get; set; }
        public int? ID_Partner { get; set; }
        public string Name { get; set; }
        public string TipPunctLucru { get; set; }
        public string ClasificarePunctLucru1 { get; set; }
        public string ClasificarePunctLucru2 { get; set; }
        public bool Restaurant { get; set; }
        public int ID_CityCatalog { get; set; }
        public string AddressCode { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Phone { get; set; }
        public string PhoneNetwork { get; set; }
        public string BankCont { get; set; }
        public string BankName { get; set; }
        public bool LegalOfficial_Sex { get; set; }
        public string LegalOfficial_FirstName { get; set; }
        public string LegalOfficial_SurName { get; set; }
        public string LegalOfficial_Position { get; set; }
        public string LegalOfficial_Phone { get; set; }
        public string LegalOfficial_PhoneNetwork { get; set; }
        public int ID_CityCatalogF { get; set; }
        public string AddressFCode { get; set; }
        public string AddressF1 { get; set; }
        public string AddressF2 { get; set; }
        public string PhoneF { get; set; }
        public string PhoneFNetwork { get; set; }
        public bool Luni { get; set; }
        public bool Marti { get; set; }
        public bool Miercuri { get; set; }
        public bool Joi { get; set; }
        public bool Vineri { get; set; }
        public bool Sambata { get; set; }
        public bool Duminica { get; set; }
        public string LuniOra1 { get; set; }
        public string MartiOra1 { get; set; }
        public string MiercuriOra1 { get; set; }
        public string JoiOra1 { get; set; }
        public string VineriOra1 { get; set; }
        public string SambataOra1 { get; set; }
        public string DuminicaOra1 { get; set; }
        public string LuniOra2 { get; set; }
        public string MartiOra2 { get; set; }
        public string MiercuriOra2 { get; set; }
        public string JoiOra2 { get; set; }
        public string VineriOra2 { get; set; }
        public string SambataOra2 { get; set; }
        public string DuminicaOra2 { get; set; }
        public bool Rampa { get; set; }
    }

    public class GestiuneDocument
    {
        public int ID_GestiuneDocument { get; set; }
        /// <summary>GenericDocumentUtility.TipBDC or TipBDCC</summary>
        public int ID_DocumentType { get; set; }
        /// <summary>one of the GenericDocumentUtility.Status* values</summary>
        public int ID_DocumentStatus { get; set; }
        /// <summary>the user whose open order it is; null on a BDCC</summary>
        public int? ID_User { get; set; }
        public DateTime DocumentDate { get; set; }
        public List<GestiuneDocumentDetaliu> Details { get; set; }
    }

    public class GestiuneDocumentDetaliu
    {
        public int ID_GestiuneDocumentDetaliu { get; set; }
        public int ID_GestiuneDocument { get; set; }
        /// <summary>the specific article ordered</summary>
        public int ID_Specific { get; set; }
        public int Quantity { get; set; }
    }
}
