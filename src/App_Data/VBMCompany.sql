-- Company database (VBM_Company_ + the VBMCompanyName setting): partners, cities, work points, documents, media.
CREATE TABLE "PartnerStatus" (
    "ID_PartnerStatus" int PRIMARY KEY,
    "ID_CustomersSuppliers" int NOT NULL, -- 1 client, 2 furnizor
    "Name" text NOT NULL
);

CREATE TABLE "CityCatalog" (
    "ID_CityCatalog" serial PRIMARY KEY,
    "Name" text NOT NULL,
    "County" text,
    "ID_Country" int NOT NULL
);

CREATE TABLE "Partner" (
    "ID_Partner" serial PRIMARY KEY,
    "ID_PartnerAccount" int NOT NULL,
    "ID_CustomersSuppliers" int, -- 1 client, 2 furnizor, 3 mixt
    "ID_PartnerStatusClient" int REFERENCES "PartnerStatus",
    "ID_PartnerStatusProvider" int REFERENCES "PartnerStatus",
    "Name" text NOT NULL,
    "CI" text,
    "TVACode" text,
    "CIF" text,
    "PayerTVA" boolean NOT NULL,
    "ID_CityCatalog" int,
    "Address" text,
    "AddressDetails" text,
    "PostalCode" text,
    "Tel1" text,
    "Tel1Network" text,
    "TVA_PayerIncomes" boolean NOT NULL,
    "BankCont" text,
    "BankName" text,
    "Observatie" text
);

CREATE TABLE "PunctLucru" (
    "ID_PunctLucru" serial PRIMARY KEY,
    "ID_Partner" int REFERENCES "Partner",
    "Name" text,
    "TipPunctLucru" text,
    "ClasificarePunctLucru1" text,
    "ClasificarePunctLucru2" text,
    "Restaurant" boolean NOT NULL,
    "ID_CityCatalog" int,
    "AddressCode" text,
    "Address1" text,
    "Address2" text,
    "Phone" text,
    "PhoneNetwork" text,
    "BankCont" text,
    "BankName" text,
    "LegalOfficial_Sex" boolean NOT NULL,
    "LegalOfficial_FirstName" text,
    "LegalOfficial_SurName" text,
    "LegalOfficial_Position" text,
    "LegalOfficial_Phone" text,
    "LegalOfficial_PhoneNetwork" text,
    "ID_CityCatalogF" int,
    "AddressFCode" text,
    "AddressF1" text,
    "AddressF2" text,
    "PhoneF" text,
    "PhoneFNetwork" text,
    "Luni" boolean NOT NULL,
    "Marti" boolean NOT NULL,
    "Miercuri" boolean NOT NULL,
    "Joi" boolean NOT NULL,
    "Vineri" boolean NOT NULL,
    "Sambata" boolean NOT NULL,
    "Duminica" boolean NOT NULL,
    "LuniOra1" text,
    "MartiOra1" text,
    "MiercuriOra1" text,
    "JoiOra1" text,
    "VineriOra1" text,
    "SambataOra1" text,
    "DuminicaOra1" text,
    "LuniOra2" text,
    "MartiOra2" text,
    "MiercuriOra2" text,
    "JoiOra2" text,
    "VineriOra2" text,
    "SambataOra2" text,
    "DuminicaOra2" text,
    "Rampa" boolean NOT NULL
);

CREATE TABLE "PunctLucruUser" (
    "ID_PunctLucru" int NOT NULL REFERENCES "PunctLucru",
    "ID_User" int NOT NULL, -- a user of the base database
    PRIMARY KEY ("ID_PunctLucru", "ID_User")
);

CREATE TABLE "GestiuneDocument" (
    "ID_GestiuneDocument" serial PRIMARY KEY,
    "ID_DocumentType" int NOT NULL,
    "ID_DocumentStatus" int NOT NULL,
    "ID_User" int,
    "DocumentDate" timestamp NOT NULL
);

CREATE TABLE "GestiuneDocumentDetaliu" (
    "ID_GestiuneDocumentDetaliu" serial PRIMARY KEY,
    "ID_GestiuneDocument" int NOT NULL REFERENCES "GestiuneDocument",
    "ID_Specific" int NOT NULL,
    "Quantity" int NOT NULL
);

CREATE TABLE "Media" (
    "ID_Media" serial PRIMARY KEY,
    "ObjectType" text NOT NULL,
    "ObjectId" int NOT NULL,
    "MediaPath" text NOT NULL,
    "IsImage" boolean NOT NULL,
    "ContentType" text,
    "ContentLength" int NOT NULL,
    "FileName" text
);

-- Partner statuses; work points set client status 3.
INSERT INTO "PartnerStatus" VALUES
    (1, 1, 'Client nou'), (2, 1, 'Client in verificare'), (3, 1, 'Client activ'),
    (4, 2, 'Furnizor nou'), (5, 2, 'Furnizor activ');
