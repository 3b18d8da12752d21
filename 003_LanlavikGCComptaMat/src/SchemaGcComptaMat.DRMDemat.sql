-- Tables of the GcComptaMat schema that the electronic-DRM services read (004 DematerialisationService, 014
-- ParamGenerauxRegionauxService.ChargerListeDrmDematCodeInaoRegroupement) and that no file of the first commit shows: chosen
-- here in their plainest form, one column per member of the entity (an enum member's column is its name followed by "Id"
-- and holds the member's code, as the other GCComptaMat tables), reference data common to all domains.

-- DRMDematParam: the electronic-filing settings of a country (ISO code).
CREATE TABLE GCComptaMat.DRMDematParam (
    PaysId NVARCHAR(3) NOT NULL PRIMARY KEY,
    BourgInfo1 NVARCHAR(255) NULL,
    BourgInfo2 NVARCHAR(255) NULL
);

-- DRMDematVinAlcActualys: a portal's wine references, by INAO code.
CREATE TABLE GCComptaMat.DRMDematVinAlcActualys (
    PortailId NVARCHAR(50) NOT NULL,
    Id NVARCHAR(50) NOT NULL,
    Appellation NVARCHAR(255) NULL,
    Complement NVARCHAR(255) NULL,
    LibelleComplet NVARCHAR(255) NULL,
    EstHorsInterpro BIT NOT NULL DEFAULT 0,
    PRIMARY KEY (PortailId, Id)
);

-- DRMDematAutreProduitActualys: a portal's other products (entity DRMDematVinAlcActualys), by fiscal label.
CREATE TABLE GCComptaMat.DRMDematAutreProduitActualys (
    PortailId NVARCHAR(50) NOT NULL,
    Id NVARCHAR(50) NOT NULL,
    Appellation NVARCHAR(255) NULL,
    Complement NVARCHAR(255) NULL,
    LibelleComplet NVARCHAR(255) NULL,
    EstHorsInterpro BIT NOT NULL DEFAULT 0,
    PRIMARY KEY (PortailId, Id)
);

-- DRMDematReferentielInterloire: the Interloire wine references, by INAO code.
CREATE TABLE GCComptaMat.DRMDematReferentielInterloire (
    Id NVARCHAR(50) NOT NULL PRIMARY KEY,
    Libelle NVARCHAR(255) NULL,
    EstHorsInterpro BIT NOT NULL DEFAULT 0
);

-- DrmDematCodeInaoRegroupement: a portal type's INAO codes and the grouped INAO code each one is declared under.
CREATE TABLE GCComptaMat.DrmDematCodeInaoRegroupement (
    TypeDrmPortailDematId NVARCHAR(50) NOT NULL,
    CodeInao NVARCHAR(50) NOT NULL,
    CodeInaoRegroupement NVARCHAR(50) NOT NULL,
    PRIMARY KEY (TypeDrmPortailDematId, CodeInao)
);
