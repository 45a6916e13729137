-- Base database (named by the VBMBaseName setting): companies, languages, users.
CREATE TABLE "Companie" (
    "ID_Company" int PRIMARY KEY,
    "Name" text NOT NULL,
    "Db_Name" text NOT NULL,
    "ShortName" text,
    "Description" text
);

CREATE TABLE "Language" (
    "ID_Language" int PRIMARY KEY,
    "Name" text NOT NULL,
    "ShortName" text,
    "Description" text
);

CREATE TABLE "User" (
    "ID_User" serial PRIMARY KEY,
    "UserName" text NOT NULL,
    "Password" text NOT NULL,
    "FirstName" text,
    "LastName" text,
    "Email" text,
    "Description" text,
    "ID_Language" int NOT NULL REFERENCES "Language",
    "ID_Department" int NOT NULL,
    "ID_Partner" int, -- a partner of the company database; null for an admin
    "Sex" boolean NOT NULL,
    "Position" text,
    "Phone" text,
    "PhoneNetwork" text,
    "WorkDate" timestamp
);

-- The company and the language that SServer.PrepareCacheUI names (VBMCompanyID 1, VBMCompanyName CoreWeb).
INSERT INTO "Companie" VALUES (1, 'CoreWeb', 'VBM_Company_CoreWeb', '', '');
INSERT INTO "Language" VALUES (9, 'Romana', 'ro', 'Romana');
