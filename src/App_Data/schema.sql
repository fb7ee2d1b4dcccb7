CREATE TABLE tFrsHistoriqueIdentifiant (
  Identifiant nvarchar NOT NULL PRIMARY KEY,
  CodeAffaire nvarchar,
  CodeSite nvarchar,
  CodeAgence nvarchar,
  DatePublication datetime NOT NULL,
  Libelle nvarchar,
  DateDebut datetime,
  DateFin datetime,
  Desactive bit NOT NULL,
  TraiteDT bit NOT NULL
);
CREATE TABLE Tender (
  Code nvarchar,
  CodeSite nvarchar,
  CodeAgence nvarchar,
  Libelle nvarchar,
  Type nvarchar,
  DateDebut datetime NOT NULL,
  DateFin datetime NOT NULL,
  NomMaitreOuvrage nvarchar,
  NomMaitreOeuvre nvarchar,
  Departement nvarchar,
  Ville nvarchar,
  CodeFamille nvarchar,
  LibelleAgence nvarchar,
  LibelleSite nvarchar,
  URLSite nvarchar,
  EReponse bit NOT NULL,
  ID nvarchar NOT NULL PRIMARY KEY
);
CREATE TABLE Departement (
  Code nvarchar NOT NULL PRIMARY KEY,
  CodeAgence nvarchar,
  Nom nvarchar,
  Region nvarchar
);
