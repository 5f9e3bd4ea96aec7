-- Views read by the *ViewConfiguration mappings of the centre services context.
-- Applied after Database.EnsureCreated by CentroServiziSchema.CreaSchemaAsync; every statement is a
-- CREATE OR REPLACE VIEW, so running the file again is harmless.
-- jsonb columns hold the JSON of the mapped property: a Maybe is {"Value": ...} or {}, an Identity its
-- Guid text, a value object its properties.

CREATE OR REPLACE VIEW "ViewProprieta" AS
SELECT p."Id", p."CodiceProprieta" AS "Codice", p."RagioneSociale", p."PartitaIva"
FROM "Proprieta" p
WHERE NOT p."Deleted";

CREATE OR REPLACE VIEW "ViewCentri" AS
SELECT c."Id",
       c."CodiceCentro" AS "Codice",
       c."NomeCentro" AS "Nome",
       concat_ws(' ', c."Recapito"->>'Indirizzo', c."Recapito"->>'NumeroCivico', c."Recapito"->'Cap'->>'Valore',
                 c."Recapito"->>'Comune', c."Recapito"->>'Provincia') AS "Recapito",
       p."RagioneSociale" AS "Proprieta"
FROM "Centri" c
JOIN "Proprieta" p ON p."Id" = c."IdProprieta"
WHERE NOT c."Deleted";

CREATE OR REPLACE VIEW "ViewConfigurazioniCentro" AS
SELECT cc."Id", cc."IdCentro", cc."NascondiPrezziNelMasterCheck", c."UsaVersioneLight",
       cc."ApriMasterCheckDopoSpostamentoInVeicoliDaFare", cc."MostraOpzioneNelMasterCheckPerSpostamentoVeicoliInSvolgimento"
FROM "ConfigurazioniCentro" cc
JOIN "Centri" c ON c."Id" = cc."IdCentro"
WHERE NOT cc."Deleted";

CREATE OR REPLACE VIEW "ViewExportAddettiCentro" AS
SELECT c."Id", c."CodiceCentro", c."NomeCentro",
       COALESCE((SELECT jsonb_agg(jsonb_build_object('Nominativo', concat_ws(' ', a."Cognome", a."Nome"), 'Ruolo', a."Ruolo")
                                  ORDER BY a."Cognome", a."Nome")
                 FROM "Addetti" a
                 WHERE a."IdCentro" = c."Id" AND NOT a."Deleted" AND a."Stato" = 'A'), '[]'::jsonb) AS "Addetti"
FROM "Centri" c
WHERE NOT c."Deleted" AND NOT c."EscludiDalleEsportazioni";

CREATE OR REPLACE VIEW "ViewClienti" AS
SELECT c."Id", c."IdProprieta", c."Tipo",
       CASE WHEN c."Tipo" = 'B2B' THEN COALESCE(c."AnagraficaB2B"->'Value'->>'RagioneSociale', '')
            ELSE concat_ws(' ', c."AnagraficaB2C"->'Value'->>'Cognome', c."AnagraficaB2C"->'Value'->'Nome'->>'Value') END AS "Denominazione",
       COALESCE(c."AnagraficaB2C"->'Value'->'Comune'->>'Value', c."AnagraficaB2B"->'Value'->'Comune'->>'Value', '') AS "Comune",
       COALESCE(c."AnagraficaB2C"->'Value'->'Provincia'->>'Value', c."AnagraficaB2B"->'Value'->'Provincia'->>'Value', '') AS "Provincia",
       COALESCE(c."AnagraficaB2C"->'Value'->'Cellulare'->>'Value', c."AnagraficaB2B"->'Value'->'Cellulare'->>'Value', '') AS "Cellulare",
       COALESCE(c."AnagraficaB2C"->'Value'->'Email'->'Value'->>'IndirizzoEmail',
                c."AnagraficaB2B"->'Value'->'Email'->'Value'->>'IndirizzoEmail', '') AS "Email",
       (SELECT count(*) FROM "Allegati" a WHERE a."AggregateId" = c."Id" AND NOT a."Deleted") AS "NumeroAllegati"
FROM "Clienti" c
WHERE NOT c."Deleted";

-- One row per vehicle not deleted, with the names its lists search in.
CREATE OR REPLACE VIEW "ViewVeicoli" AS
SELECT v."Id", v."IdProprieta", v."IdCliente", v."TipoCliente",
       CASE WHEN c."Tipo" = 'B2B' THEN COALESCE(c."AnagraficaB2B"->'Value'->>'RagioneSociale', '')
            ELSE concat_ws(' ', c."AnagraficaB2C"->'Value'->>'Cognome', c."AnagraficaB2C"->'Value'->'Nome'->>'Value') END AS "DenominazioneCliente",
       COALESCE(NULLIF(v."Gestore"->'Value'->>'RagioneSociale', ''),
                concat_ws(' ', v."Gestore"->'Value'->>'Nome', v."Gestore"->'Value'->>'Cognome')) AS "DenominazioneGestore",
       concat_ws(' ', v."Driver"->'Value'->>'Nome', v."Driver"->'Value'->>'Cognome') AS "DenominazioneDriver",
       v."Targa", v."Tipo",
       COALESCE(v."Informazioni"->'Value'->'Marca'->>'Value', '') AS "Marca",
       COALESCE(v."Informazioni"->'Value'->'Modello'->>'Value', '') AS "Modello"
FROM "Veicoli" v
LEFT JOIN "Clienti" c ON c."Id" = v."IdCliente"
WHERE NOT v."Deleted";

CREATE OR REPLACE VIEW "ViewUtenti" AS
SELECT u."Id", u."Denominazione", u."Username", u."Email", u."Profilo", u."Abilitato"
FROM "Utenti" u
WHERE NOT u."Deleted";

-- The users that may sign in, each with the centres it works in.
CREATE OR REPLACE VIEW "ViewUtentiCentri" AS
SELECT u."Id", u."Username", u."Password", u."Profilo",
       COALESCE((SELECT jsonb_agg(jsonb_build_object('Id', c."Id", 'Nome', c."NomeCentro", 'Codice', c."CodiceCentro")
                                  ORDER BY c."CodiceCentro")
                 FROM "Centri" c
                 WHERE u."IdsCentri" @> jsonb_build_array(c."Id") AND NOT c."Deleted"), '[]'::jsonb) AS "DatiCentri"
FROM "Utenti" u
WHERE NOT u."Deleted" AND u."Abilitato";

CREATE OR REPLACE VIEW "ViewCategorieFaq" AS
SELECT c."Id", c."Nome", c."ColoreSfondo", c."ColoreTesto"
FROM "CategorieFaq" c
WHERE NOT c."Deleted";

CREATE OR REPLACE VIEW "ViewFaqs" AS
SELECT f."Id", f."Titolo", f."Testo", f."Data",
       (f."DataInizioPubblicazione"->>'Value')::timestamp AS "DataInizioPubblicazione",
       (f."DataFinePubblicazione"->>'Value')::timestamp AS "DataFinePubblicazione",
       f."ContieneVideo", f."Links",
       COALESCE((SELECT jsonb_agg(jsonb_build_object('Id', c."Id", 'Nome', c."Nome", 'ColoreSfondo', c."ColoreSfondo",
                                                     'ColoreTesto', c."ColoreTesto") ORDER BY c."Nome")
                 FROM "CategorieFaq" c
                 WHERE f."IdsCategorie" @> jsonb_build_array(c."Id") AND NOT c."Deleted"), '[]'::jsonb) AS "Categorie",
       ARRAY(SELECT l."IdCentro" FROM "LettureFaq" l WHERE l."IdFaq" = f."Id") AS "IdsCentriLettura"
FROM "Faqs" f
WHERE NOT f."Deleted";

-- Control models with the templates that use them.
CREATE OR REPLACE VIEW "ViewGestioneModelliControlli" AS
SELECT m."Id", m."Codice", m."Nome", m."Testo", m."Stato", m."Tipo",
       (m."IdCentro"->>'Value')::uuid AS "IdCentro", COALESCE(c."CodiceCentro", '') AS "CodiceCentro", m."NonModificabile",
       cardinality(u."Ids") AS "NumeroTemplateMasterCheckUtilizzatori", u."Ids" AS "IdsTemplateMasterCheckUtilizzatori"
FROM "ModelliControlloMasterCheck" m
LEFT JOIN "Centri" c ON c."Id" = (m."IdCentro"->>'Value')::uuid
CROSS JOIN LATERAL (
    SELECT ARRAY(SELECT t."Id" FROM "TemplateMasterCheck" t
                 WHERE NOT t."Deleted"
                   AND t."Controlli" @> jsonb_build_array(jsonb_build_object('IdModelloControlloMasterCheck',
                                                                             jsonb_build_object('Value', m."Id")))) AS "Ids") u
WHERE NOT m."Deleted";

-- Service models with the centres whose service templates use them.
CREATE OR REPLACE VIEW "ViewGestioneModelliServizi" AS
SELECT m."Id", m."CategoriaLavoro", m."Codice", m."Nome", m."Descrizione",
       (m."IdCentro"->>'Value')::uuid AS "IdCentro",
       (m."PrezzoUnitario"->'Value'->>'Value')::numeric AS "PrezzoUnitario",
       m."CambioStagionale",
       cardinality(u."Ids") AS "NumeroCentriUtilizzatori", u."Ids" AS "IdsCentriUtilizzatori"
FROM "ModelliServizio" m
CROSS JOIN LATERAL (
    SELECT ARRAY(SELECT t."IdCentro" FROM "TemplateModelliServizi" t
                 WHERE NOT t."Deleted"
                   AND t."Modelli" @> jsonb_build_array(jsonb_build_object('IdModelloServizio', m."Id"))) AS "Ids") u
WHERE NOT m."Deleted";

-- Master check templates with the centres that use them (and that use them as default).
CREATE OR REPLACE VIEW "ViewGestioneTemplateMasterCheck" AS
SELECT t."Id", t."Codice", t."Nome", t."Stato",
       (t."IdCentro"->>'Value')::uuid AS "IdCentro", COALESCE(c."CodiceCentro", '') AS "CodiceCentro",
       cardinality(u."Ids") AS "NumeroCentriUtilizzatori", u."Ids" AS "IdsCentriUtilizzatori", u."Codici" AS "CodiciCentriUtilizzatori",
       cardinality(p."Ids") AS "NumeroCentriUtilizzanoComePredefinito", p."Ids" AS "IdsCentriUtilizzanoComePredefinito"
FROM "TemplateMasterCheck" t
LEFT JOIN "Centri" c ON c."Id" = (t."IdCentro"->>'Value')::uuid
CROSS JOIN LATERAL (
    SELECT COALESCE(array_agg(cc."IdCentro" ORDER BY ce."CodiceCentro"), ARRAY[]::uuid[]) AS "Ids",
           COALESCE(array_agg(ce."CodiceCentro" ORDER BY ce."CodiceCentro"), ARRAY[]::text[]) AS "Codici"
    FROM "ConfigurazioniCentro" cc
    JOIN "Centri" ce ON ce."Id" = cc."IdCentro"
    WHERE NOT cc."Deleted" AND cc."IdsTemplateMasterCheckUtilizzati" @> jsonb_build_array(t."Id")) u
CROSS JOIN LATERAL (
    SELECT ARRAY(SELECT cc."IdCentro" FROM "ConfigurazioniCentro" cc
                 WHERE NOT cc."Deleted" AND cc."IdTemplateMasterCheckPredefinito" = t."Id") AS "Ids") p
WHERE NOT t."Deleted";

CREATE OR REPLACE VIEW "ViewTemplateMasterCheck" AS
SELECT t."Id", t."Nome", t."IdCentro", t."Stato", t."Riservato",
       ARRAY(SELECT cc."IdCentro" FROM "ConfigurazioniCentro" cc
             WHERE NOT cc."Deleted" AND cc."IdsTemplateMasterCheckUtilizzati" @> jsonb_build_array(t."Id")) AS "IdsCentriUtilizzatori"
FROM "TemplateMasterCheck" t
WHERE NOT t."Deleted";

-- One row per control of a template, in the template's order.
CREATE OR REPLACE VIEW "ViewModelliControlli" AS
SELECT m."Id", (m."IdCentro"->>'Value')::uuid AS "IdCentroModelloControllo", m."Codice", m."Nome", m."Testo",
       m."Tipo" AS "CodiceTipo", m."Stato" AS "CodiceStato",
       (e."Controllo"->>'Ordine')::int AS "Ordine", (e."Controllo"->>'Obbligatorio')::boolean AS "Obbligatorio",
       t."Id" AS "IdTemplateMasterCheck"
FROM "TemplateMasterCheck" t
CROSS JOIN LATERAL jsonb_array_elements(t."Controlli") AS e("Controllo")
JOIN "ModelliControlloMasterCheck" m ON m."Id" = (e."Controllo"->'IdModelloControlloMasterCheck'->>'Value')::uuid
WHERE NOT m."Deleted";

CREATE OR REPLACE VIEW "ViewModelliControlloTemplateMasterCheck" AS
SELECT m."Id", m."IdCentro", m."Codice", m."Nome", m."Testo", m."Tipo", m."Stato", m."Valore", m."EsitoNegativo",
       m."MostraNonVerificabile", t."Id" AS "TemplateId"
FROM "TemplateMasterCheck" t
CROSS JOIN LATERAL jsonb_array_elements(t."Controlli") AS e("Controllo")
JOIN "ModelliControlloMasterCheck" m ON m."Id" = (e."Controllo"->'IdModelloControlloMasterCheck'->>'Value')::uuid
WHERE NOT m."Deleted";

-- One row per service model of a centre's service template, with the centre's price.
CREATE OR REPLACE VIEW "ViewModelliServizi" AS
SELECT m."Id", t."Id" AS "IdTemplateModelliServizi", t."IdCentro" AS "IdCentroTemplateModelliServizi", m."IdCentro",
       m."Codice", m."Nome", m."Descrizione", m."PrezzoUnitario",
       COALESCE(e."Modello"->'PrezzoUnitario', '{}'::jsonb) AS "PrezzoUnitarioCentro",
       m."CategoriaLavoro", m."CambioStagionale"
FROM "TemplateModelliServizi" t
CROSS JOIN LATERAL jsonb_array_elements(t."Modelli") AS e("Modello")
JOIN "ModelliServizio" m ON m."Id" = (e."Modello"->>'IdModelloServizio')::uuid
WHERE NOT t."Deleted" AND NOT m."Deleted";

-- Every job of a work order (agreed "C", additional "A", added by the technician "T"), with the order's
-- data that the job summaries repeat.
CREATE OR REPLACE VIEW "ViewLavoriSchedaDiLavoro" AS
SELECT l."Id", l."TipoLavoro", s."TipoCliente", s."Id" AS "IdSchedaDiLavoro", s."NoteCliente", s."NoteInterne",
       l."IdAddettoAssegnato", concat_ws(' ', a."Cognome", a."Nome") AS "AddettoAssegnato",
       l."IdPonteAssegnato", COALESCE(p."Nome", '') AS "PonteAssegnato",
       l."Commento", l."Descrizione", l."Categoria", l."Quantita",
       (l."PrezzoUnitario"->'Value'->>'Value')::numeric AS "PrezzoUnitario",
       (l."PrezzoUnitario"->'Value'->>'Value')::numeric * COALESCE((l."Quantita"->'Value'->>'Value')::numeric, 1) AS "PrezzoComplessivo",
       l."Eseguito",
       (s."Appuntamento"->'Value'->'DataRestituzione'->>'Value')::date AS "DataRestituzione",
       (s."Appuntamento"->'Value'->'OraRestituzione'->>'Value')::time AS "OraRestituzione",
       concat_ws(' ', l."FirmaEsecuzione"->'Value'->>'CognomeAddetto', l."FirmaEsecuzione"->'Value'->>'NomeAddetto') AS "AddettoEsecuzione",
       COALESCE(v."Targa", '') AS "Targa", COALESCE(s."TipoVeicolo"->'Value'->>'Codice', v."Tipo", 'A') AS "TipoVeicolo",
       concat_ws(' ', v."Informazioni"->'Value'->'Marca'->>'Value', v."Informazioni"->'Value'->'Modello'->>'Value') AS "DescrizioneVeicolo",
       l."NumeroRigaErp", l."CategoriaErp", l."CodiceArticolo",
       (l."FirmaEsecuzione"->'Value'->>'Data')::timestamp AS "DataEsecuzione",
       l."CambioLavoro"
FROM (SELECT 'C' AS "TipoLavoro", x."Id", x."SchedaDiLavoroId", x."IdAddettoAssegnato", x."IdPonteAssegnato", x."Commento",
             x."Descrizione", x."Categoria", x."Quantita", x."PrezzoUnitario", x."Eseguito", x."FirmaEsecuzione", x."CambioLavoro",
             x."NumeroRigaErp", x."CategoriaErp", x."CodiceArticolo"
      FROM "Lavori" x
      UNION ALL
      SELECT 'A', x."Id", x."SchedaDiLavoroId", x."IdAddettoAssegnato", x."IdPonteAssegnato", x."Commento",
             x."Descrizione", x."Categoria", x."Quantita", x."PrezzoUnitario", x."Eseguito", x."FirmaEsecuzione", x."CambioLavoro",
             '{}'::jsonb, '{}'::jsonb, '{}'::jsonb
      FROM "LavoriAddizionali" x
      UNION ALL
      SELECT 'T', x."Id", x."SchedaDiLavoroId", x."IdAddettoAssegnato", x."IdPonteAssegnato", x."Commento",
             x."Descrizione", x."Categoria", x."Quantita", x."PrezzoUnitario", x."Eseguito", x."FirmaEsecuzione", x."CambioLavoro",
             '{}'::jsonb, '{}'::jsonb, '{}'::jsonb
      FROM "LavoriAggiuntiDalTecnico" x) l
JOIN "SchedeDiLavoro" s ON s."Id" = l."SchedaDiLavoroId"
LEFT JOIN "Veicoli" v ON v."Id" = (s."IdVeicolo"->>'Value')::uuid
LEFT JOIN "Addetti" a ON a."Id" = (l."IdAddettoAssegnato"->>'Value')::uuid
LEFT JOIN "Ponti" p ON p."Id" = (l."IdPonteAssegnato"->>'Value')::uuid;

CREATE OR REPLACE VIEW "ViewLavori" AS
SELECT l."Id", l."IdSchedaDiLavoro" AS "SchedaDiLavoroId", l."Categoria", l."NumeroRigaErp", l."CategoriaErp", l."CodiceArticolo",
       l."IdAddettoAssegnato", l."AddettoAssegnato", l."IdPonteAssegnato", l."PonteAssegnato", l."Commento", l."Descrizione",
       l."PrezzoUnitario", l."PrezzoComplessivo", l."Quantita", l."Eseguito", l."DataEsecuzione", l."AddettoEsecuzione",
       l."CambioLavoro"
FROM "ViewLavoriSchedaDiLavoro" l
WHERE l."TipoLavoro" = 'C';

CREATE OR REPLACE VIEW "ViewLavoriAddizionali" AS
SELECT l."Id", l."IdSchedaDiLavoro" AS "SchedaDiLavoroId",
       l."IdAddettoAssegnato", l."AddettoAssegnato", l."IdPonteAssegnato", l."PonteAssegnato", l."Commento", l."Descrizione",
       l."Categoria", l."Quantita", COALESCE(to_jsonb(l."PrezzoUnitario"), 'null'::jsonb) AS "PrezzoUnitario",
       l."PrezzoComplessivo", l."Eseguito", l."DataEsecuzione", l."AddettoEsecuzione", l."CambioLavoro"
FROM "ViewLavoriSchedaDiLavoro" l
WHERE l."TipoLavoro" = 'A';

CREATE OR REPLACE VIEW "ViewLavoriAggiuntiDalTecnico" AS
SELECT l."Id", l."IdSchedaDiLavoro" AS "SchedaDiLavoroId",
       l."IdAddettoAssegnato", l."AddettoAssegnato", l."IdPonteAssegnato", l."PonteAssegnato", l."Commento", l."Descrizione",
       l."Categoria", l."Quantita", COALESCE(to_jsonb(l."PrezzoUnitario"), 'null'::jsonb) AS "PrezzoUnitario",
       l."PrezzoComplessivo", l."Eseguito", l."DataEsecuzione", l."AddettoEsecuzione", l."CambioLavoro"
FROM "ViewLavoriSchedaDiLavoro" l
WHERE l."TipoLavoro" = 'T';

-- Jobs for the work order export: one row per job, or per tyre sold with it.
CREATE OR REPLACE VIEW "ViewLavoriSchedaDiLavoroConDatiPneumaticiVenduti" AS
SELECT COALESCE(pv."Id", l."Id") AS "Id", l."TipoLavoro", l."IdSchedaDiLavoro", l."NumeroRigaErp", l."Categoria", l."CategoriaErp",
       l."CodiceArticolo", l."IdAddettoAssegnato", l."AddettoAssegnato", l."Commento", l."Descrizione", l."Quantita",
       l."PrezzoUnitario", l."PrezzoComplessivo", l."Eseguito", l."DataEsecuzione", l."AddettoEsecuzione",
       COALESCE(pv."Categoria", '-') AS "CategoriaPneumatico", COALESCE(pv."NomeMarca", '') AS "Marca", COALESCE(pv."Modello"->>'Value', '') AS "Modello",
       COALESCE(pv."Cai"->>'Value', '') AS "Cai",
       (pv."Misura"->'Larghezza'->'Value'->>'Value')::int AS "Larghezza",
       (pv."Misura"->'Rapporto'->'Value'->>'Value')::int AS "Rapporto",
       (pv."Misura"->'Diametro'->'Value'->>'Value')::int AS "Diametro",
       (pv."Misura"->'IndiceCarico'->'Value'->>'Value')::int AS "IndiceCarico",
       COALESCE(pv."Misura"->'IndiceVelocita'->'Value'->>'Valore', '') AS "IndiceVelocita"
FROM "ViewLavoriSchedaDiLavoro" l
LEFT JOIN "PneumaticiVenduti" pv ON pv."IdLavoro" = l."Id";

CREATE OR REPLACE VIEW "ViewPneumaticiInUsoSchedaDiLavoroApi" AS
SELECT p."Id", p."SchedaDiLavoroId" AS "IdSchedaDiLavoro", p."Categoria", p."Misura", p."Dot", p."NomeMarca", p."Modello",
       p."Posizione", p."Usura"
FROM "PneumaticiInUso" p;

CREATE OR REPLACE VIEW "ViewPneumaticiSmontatiSchedaDiLavoroApi" AS
SELECT p."Id", p."SchedaDiLavoroId" AS "IdSchedaDiLavoro", p."Categoria", p."Misura", p."Dot", p."NomeMarca", p."Modello",
       p."Posizione", p."Usura", p."Destinazione", p."TipoCerchio"
FROM "PneumaticiSmontati" p;

CREATE OR REPLACE VIEW "ViewProblemiRilevatiSchedaDiLavoroApi" AS
SELECT p."Id", p."SchedaDiLavoroId" AS "IdSchedaDiLavoro", p."TipoModelloControlloMasterCheck", p."CodiceControllo",
       p."DescrizioneTipologiaControllo", p."IdControlloMasterCheck", p."Posizione",
       COALESCE(p."DescrizionePosizioneControllo"->>'Value', '') AS "DescrizionePosizioneControllo",
       p."TipoPneumatico", p."Risposta"
FROM "ProblemiRilevati" p;

-- One row per work order with no tyre, then one per tyre in use ("I") and per removed tyre ("S").
CREATE OR REPLACE VIEW "ViewMasterCheckSchedaDiLavoroConPneumatici" AS
SELECT s."Id", s."IdVeicolo", s."KilometriAttuali", s."Vendita", s."VenditaGestita", s."CambioStagionale",
       s."CambioStagionaleGestito", s."NoteCliente", s."NoteInterne", s."LavoriEPneumaticiInSolaLettura", s."NumeroChiave",
       COALESCE(t."Posizione", 'AS') AS "Posizione", COALESCE(t."Usura", '{}'::jsonb) AS "Usura", COALESCE(t."Modello", '{}'::jsonb) AS "Modello",
       COALESCE(t."Categoria", '-') AS "Categoria", COALESCE(t."Cai", '{}'::jsonb) AS "Cai",
       COALESCE(t."Misura", '{}'::jsonb) AS "Misura", COALESCE(t."Dot", '{}'::jsonb) AS "Dot",
       COALESCE(t."Tipo", 'I') AS "Tipo", COALESCE(t."Destinazione", '-') AS "Destinazione",
       COALESCE(t."TipoCerchio", '{}'::jsonb) AS "TipoCerchio", COALESCE(t."Ubicazione", '{}'::jsonb) AS "Ubicazione",
       t."IdPneumatico", t."IdMarca", COALESCE(t."NomeMarca", '') AS "NomeMarca", COALESCE(t."Nuovo", false) AS "Nuovo"
FROM "SchedeDiLavoro" s
LEFT JOIN (SELECT 'I' AS "Tipo", u."SchedaDiLavoroId", u."Id" AS "IdPneumatico", u."IdMarca", u."NomeMarca", u."Modello",
                  u."Categoria", u."Cai", u."Misura", u."Dot", u."Posizione", u."Usura", '-' AS "Destinazione",
                  '{}'::jsonb AS "TipoCerchio", '{}'::jsonb AS "Ubicazione", u."Nuovo"
           FROM "PneumaticiInUso" u
           UNION ALL
           SELECT 'S', m."SchedaDiLavoroId", m."Id", m."IdMarca", m."NomeMarca", m."Modello",
                  m."Categoria", m."Cai", m."Misura", m."Dot", m."Posizione", m."Usura", m."Destinazione",
                  m."TipoCerchio", m."Ubicazione", false
           FROM "PneumaticiSmontati" m) t ON t."SchedaDiLavoroId" = s."Id";

CREATE OR REPLACE VIEW "ViewSchedeDiLavoroApi" AS
SELECT s."Deleted", s."Id", s."IdCentro", s."IdCliente", s."IdVeicolo", s."DeletedDate" AS "DataCancellazione", s."Stato",
       s."CodiceCrm", s."CodiceErp", s."Version", s."CrmVersion"->>'Value' AS "CrmVersion", s."ErpVersion"->>'Value' AS "ErpVersion",
       s."CreationDate" AS "DataCreazione", s."LastModifiedDate" AS "DataUltimaModifica", s."NumeroChiave",
       s."NoteCliente", s."NoteInterne", s."KilometriAttuali", s."DataProssimaRevisione",
       (s."DataTermine"->>'Value')::timestamp AS "DataTermine", s."Appuntamento"
FROM "SchedeDiLavoro" s;

-- One row per work order, deleted ones too (the callers filter on Deleted).
CREATE OR REPLACE VIEW "ViewSchedeDiLavoro" AS
SELECT s."Deleted", s."OrigineErp", s."Id", s."IdCentro", s."Stato",
       CASE WHEN c."Tipo" = 'B2B' THEN COALESCE(c."AnagraficaB2B"->'Value'->>'RagioneSociale', '')
            ELSE concat_ws(' ', c."AnagraficaB2C"->'Value'->>'Cognome', c."AnagraficaB2C"->'Value'->'Nome'->>'Value') END AS "DenominazioneCliente",
       s."IdCliente", s."TipoCliente", s."IdVeicolo",
       concat_ws(' ', v."Informazioni"->'Value'->'Marca'->>'Value', v."Informazioni"->'Value'->'Modello'->>'Value') AS "DescrizioneVeicolo",
       s."KilometriAttuali", s."NoteCliente",
       COALESCE(s."Appuntamento"->'Value'->'AccettazioneCliente', '{}'::jsonb) AS "AccettazioneCliente",
       (s."Appuntamento"->'Value'->>'DataAppuntamento')::date AS "DataAppuntamento",
       (s."Appuntamento"->'Value'->'OraAppuntamento'->>'Value')::time AS "OraAppuntamento",
       (s."Appuntamento"->'Value'->'DataRestituzione'->>'Value')::date AS "DataRestituzione",
       (s."Appuntamento"->'Value'->'OraRestituzione'->>'Value')::time AS "OraRestituzione",
       (s."DataTermine"->>'Value')::timestamp AS "DataTermine",
       s."DeletedDate" AS "DataCancellazione",
       v."Targa", COALESCE(s."TipoVeicolo"->'Value'->>'Codice', v."Tipo") AS "TipoVeicolo",
       COALESCE(v."Informazioni", '{}'::jsonb) AS "InformazioniVeicolo",
       COALESCE((SELECT jsonb_agg(l."Descrizione") FROM "Lavori" l WHERE l."SchedaDiLavoroId" = s."Id"), '[]'::jsonb) AS "DescrizioniLavori",
       COALESCE((SELECT string_agg(l."Descrizione", ' ') FROM "Lavori" l WHERE l."SchedaDiLavoroId" = s."Id"), '') AS "DescrizioneLavori",
       ARRAY(SELECT (l."IdAddettoAssegnato"->>'Value')::uuid FROM "Lavori" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."IdAddettoAssegnato"->>'Value' IS NOT NULL) AS "IdsAddettiAssegnatiLavori",
       ARRAY(SELECT (l."FirmaEsecuzione"->'Value'->>'IdAddetto')::uuid FROM "Lavori" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."FirmaEsecuzione"->'Value' IS NOT NULL) AS "IdsAddettiEsecuzioneLavori",
       ARRAY(SELECT (l."IdAddettoAssegnato"->>'Value')::uuid FROM "LavoriAggiuntiDalTecnico" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."IdAddettoAssegnato"->>'Value' IS NOT NULL) AS "IdsAddettiAssegnatiLavoriAggiuntiDalTecnico",
       ARRAY(SELECT (l."FirmaEsecuzione"->'Value'->>'IdAddetto')::uuid FROM "LavoriAggiuntiDalTecnico" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."FirmaEsecuzione"->'Value' IS NOT NULL) AS "IdsAddettiEsecuzioneLavoriAggiuntiDalTecnico",
       ARRAY(SELECT (l."IdAddettoAssegnato"->>'Value')::uuid FROM "LavoriAddizionali" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."IdAddettoAssegnato"->>'Value' IS NOT NULL) AS "IdsAddettiAssegnatiLavoriAddizionali",
       ARRAY(SELECT (l."FirmaEsecuzione"->'Value'->>'IdAddetto')::uuid FROM "LavoriAddizionali" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."FirmaEsecuzione"->'Value' IS NOT NULL) AS "IdsAddettiEsecuzioneLavoriAddizionali",
       ARRAY(SELECT (l."IdPonteAssegnato"->>'Value')::uuid FROM "Lavori" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."IdPonteAssegnato"->>'Value' IS NOT NULL) AS "IdsPontiAssegnatiLavori",
       ARRAY(SELECT (l."IdPonteAssegnato"->>'Value')::uuid FROM "LavoriAggiuntiDalTecnico" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."IdPonteAssegnato"->>'Value' IS NOT NULL) AS "IdsPontiAssegnatiLavoriAggiuntiDalTecnico",
       ARRAY(SELECT (l."IdPonteAssegnato"->>'Value')::uuid FROM "LavoriAddizionali" l
             WHERE l."SchedaDiLavoroId" = s."Id" AND l."IdPonteAssegnato"->>'Value' IS NOT NULL) AS "IdsPontiAssegnatiLavoriAddizionali",
       (SELECT count(*) FROM "Lavori" l WHERE l."SchedaDiLavoroId" = s."Id")::int AS "NumeroLavori",
       (SELECT count(*) FROM "Lavori" l WHERE l."SchedaDiLavoroId" = s."Id" AND l."CambioLavoro"->'Value' IS NOT NULL)::int AS "NumeroLavoriModificati",
       (SELECT count(*) FROM "ProblemiRilevati" p WHERE p."SchedaDiLavoroId" = s."Id")::int AS "NumeroProblemiRilevati",
       (SELECT count(*) FROM "ProblemiRilevati" p WHERE p."SchedaDiLavoroId" = s."Id" AND p."Risposta" = 'NC')::int AS "NumeroProblemiRilevatiDaGestire",
       (SELECT count(*) FROM "ProblemiRilevati" p WHERE p."SchedaDiLavoroId" = s."Id" AND p."Risposta" <> 'NC')::int AS "NumeroProblemiRilevatiGestiti",
       s."NumeroChiave"->>'Value' AS "NumeroChiave",
       (SELECT count(*) FROM "Allegati" al WHERE al."AggregateId" = s."Id" AND NOT al."Deleted") AS "NumeroAllegati",
       s."Vendita", s."VenditaGestita", s."CambioStagionale", s."CambioStagionaleGestito", s."LavoriEPneumaticiInSolaLettura",
       s."InformativaPrivacyComunicata", s."VersioneLight",
       (s."AccettazioneLavori"->'Value'->>'DataAccettazione')::timestamp AS "DataAccettazioneLavori",
       COALESCE(cs."RichiediAccettazioneInformativaPrivacy", false) AS "RichiediAccettazioneInformativaPrivacy",
       COALESCE(cs."RichiediAccettazioneLavori", false) AS "RichiediAccettazioneLavori",
       a."Id" AS "IdAddettoAssegnato", a."Nome" AS "NomeAddettoAssegnato", a."Cognome" AS "CognomeAddettoAssegnato",
       p."Id" AS "IdPonteAssegnato", p."Nome" AS "PonteAssegnato"
FROM "SchedeDiLavoro" s
LEFT JOIN "Clienti" c ON c."Id" = s."IdCliente"
LEFT JOIN "Veicoli" v ON v."Id" = (s."IdVeicolo"->>'Value')::uuid
LEFT JOIN "Addetti" a ON a."Id" = (s."Appuntamento"->'Value'->'IdAddettoAssegnato'->>'Value')::uuid
LEFT JOIN "Ponti" p ON p."Id" = (s."Appuntamento"->'Value'->'IdPonteAssegnato'->>'Value')::uuid
LEFT JOIN LATERAL (SELECT x."RichiediAccettazioneInformativaPrivacy", x."RichiediAccettazioneLavori"
                   FROM "ConfigurazioniSistema" x ORDER BY x."Id" LIMIT 1) cs ON true;

-- Work orders for the master check export (not deleted, with a vehicle, of centres not left out of
-- the exports).
CREATE OR REPLACE VIEW "ViewExportSchedaDiLavoroMasterCheck" AS
SELECT s."Id", s."VersioneLight", COALESCE(t."Nome", '') AS "NomeTemplateMasterCheck", s."Stato", ce."IdProprieta", s."IdCentro",
       ce."CodiceCentro", ce."NomeCentro", COALESCE(ce."Recapito"->>'Comune', '') AS "ComuneCentro", COALESCE(ce."Recapito"->>'Provincia', '') AS "ProvinciaCentro",
       s."CreationDate"::date AS "DataCreazione", s."LastModifiedDate"::date AS "DataUltimaModifica",
       (s."Appuntamento"->'Value'->>'DataAppuntamento')::date AS "DataAppuntamento",
       (s."Appuntamento"->'Value'->'OraAppuntamento'->>'Value')::time AS "OraAppuntamento",
       (s."DataTermine"->>'Value')::timestamp::date AS "DataChiusura",
       s."IdCliente", COALESCE(c."CodiceCrm"->'Value'->>'Codice', '') AS "IdClienteCrm", COALESCE(c."CodiceErp"->'Value'->>'Codice', '') AS "IdClienteErp",
       s."TipoCliente", COALESCE(c."AnagraficaB2B"->'Value'->>'RagioneSociale', '') AS "RagioneSociale",
       COALESCE(c."AnagraficaB2C"->'Value'->>'Cognome', '') AS "Cognome", COALESCE(c."AnagraficaB2C"->'Value'->'Nome'->>'Value', '') AS "Nome",
       (c."AnagraficaB2C"->'Value'->'Cellulare'->'Value' IS NOT NULL OR c."AnagraficaB2C"->'Value'->'Telefono'->'Value' IS NOT NULL
        OR c."AnagraficaB2B"->'Value'->'Cellulare'->'Value' IS NOT NULL OR c."AnagraficaB2B"->'Value'->'Telefono'->'Value' IS NOT NULL) AS "TelefonoValorizzato",
       (c."AnagraficaB2C"->'Value'->'Email'->'Value' IS NOT NULL
        OR c."AnagraficaB2B"->'Value'->'Email'->'Value' IS NOT NULL) AS "EmailValorizzata",
       COALESCE(c."InformativaPrivacy"->'Risposta'->>'Codice', '') AS "Privacy",
       v."Id" AS "IdVeicolo", COALESCE(v."CodiceCrm"->'Value'->>'Codice', '') AS "IdVeicoloCrm", COALESCE(v."CodiceErp"->'Value'->>'Codice', '') AS "IdVeicoloErp",
       v."Targa", COALESCE(v."Informazioni"->'Value'->'Marca'->>'Value', '') AS "Marca", COALESCE(v."Informazioni"->'Value'->'Modello'->>'Value', '') AS "Modello",
       COALESCE((v."Informazioni"->'Value'->'RichiamiPerLeInversioni'->>'Value')::boolean, false) AS "RichiamoPerInversione",
       s."DataProssimaRevisione", s."KilometriAttuali" AS "ChilometriAttuali",
       COALESCE(v."Informazioni"->'Value'->'LivelloConsumoPneumaticiFreni'->>'Descrizione', '') AS "LivelloConsumoFreni",
       COALESCE(v."Informazioni"->'Value'->'KilometriPercorrenzaAnnui', '{}'::jsonb) AS "ChilometriPercorrenzaAnnui",
       concat_ws(' ', s."FirmaPrimoSalvataggio"->'Value'->>'CognomeAddetto', s."FirmaPrimoSalvataggio"->'Value'->>'NomeAddetto') AS "CreataDa",
       concat_ws(' ', s."FirmaSpostamentoInTerminati"->'Value'->>'CognomeAddetto', s."FirmaSpostamentoInTerminati"->'Value'->>'NomeAddetto') AS "TerminataDa",
       concat_ws(' ', m."FirmaPrimaValidazione"->'Value'->>'CognomeAddetto', m."FirmaPrimaValidazione"->'Value'->>'NomeAddetto') AS "PrimaValidazioneDa",
       concat_ws(' ', m."FirmaUltimaValidazione"->'Value'->>'CognomeAddetto', m."FirmaUltimaValidazione"->'Value'->>'NomeAddetto') AS "UltimaValidazioneDa",
       concat_ws(' ', m."FirmaValidazioneChilometri"->'Value'->>'CognomeAddetto', m."FirmaValidazioneChilometri"->'Value'->>'NomeAddetto') AS "ValidazioneKmDa",
       ARRAY(SELECT DISTINCT n."TipoNotifica" FROM "InviiNotificheSms" n WHERE n."AggregateId" = s."Id" AND NOT n."Deleted") AS "TipiNotificheSmsInviate",
       concat_ws(' ', s."FirmaSpostamentoInConsegna"->'Value'->>'CognomeAddetto', s."FirmaSpostamentoInConsegna"->'Value'->>'NomeAddetto') AS "InConsegnaDa"
FROM "SchedeDiLavoro" s
JOIN "Centri" ce ON ce."Id" = s."IdCentro"
JOIN "Clienti" c ON c."Id" = s."IdCliente"
JOIN "Veicoli" v ON v."Id" = (s."IdVeicolo"->>'Value')::uuid
LEFT JOIN "TemplateMasterCheck" t ON t."Id" = s."IdTemplateMasterCheck"
LEFT JOIN "MasterCheck" m ON m."IdSchedaDiLavoro" = s."Id" AND NOT m."Deleted"
WHERE NOT s."Deleted" AND NOT ce."EscludiDalleEsportazioni";

-- Work orders for the job export: the master check export's rows and columns, less the validations.
CREATE OR REPLACE VIEW "ViewExportSchedaDiLavoroOrdineDiLavoro" AS
SELECT x."Id", x."NomeTemplateMasterCheck", x."Stato", x."IdProprieta", x."IdCentro", x."CodiceCentro", x."NomeCentro",
       x."DataCreazione", x."DataUltimaModifica", x."DataAppuntamento", x."OraAppuntamento", x."DataChiusura",
       x."IdCliente", x."IdClienteCrm", x."IdClienteErp", x."TipoCliente", x."RagioneSociale", x."Cognome", x."Nome",
       x."TelefonoValorizzato", x."EmailValorizzata", x."Privacy", x."IdVeicolo", x."IdVeicoloCrm", x."IdVeicoloErp",
       x."Targa", x."Marca", x."Modello", x."RichiamoPerInversione", x."LivelloConsumoFreni", x."DataProssimaRevisione",
       x."ChilometriAttuali", x."ChilometriPercorrenzaAnnui", x."CreataDa", x."TerminataDa", x."TipiNotificheSmsInviate"
FROM "ViewExportSchedaDiLavoroMasterCheck" x;

-- One row per control of a work order's master check with, if any, a problem found on it; then one
-- row per problem found that belongs to no control (tyres, brakes, lamps), coded PN, FR, LA as the
-- export reads them.
CREATE OR REPLACE VIEW "ViewExportControlloMasterCheck" AS
SELECT COALESCE(p."Id", cm."Id") AS "Id", s."IdCentro",
       (s."Appuntamento"->'Value'->>'DataAppuntamento')::date AS "DataAppuntamento",
       (s."DataTermine"->>'Value')::timestamp::date AS "DataChiusura",
       cm."Id" AS "IdControlloMasterCheck", m."Id" AS "IdMasterCheck", s."Id" AS "IdSchedaDiLavoro",
       cm."CodiceControllo", cm."Testo" AS "DescrizioneControllo", cm."Esito" AS "EsitoControllo",
       m."ControlloPneumatici", m."ControlloFreni", m."ControlloLampade",
       COALESCE(p."Risposta", 'NC') AS "RispostaProblemaRilevato", COALESCE(p."CodiceControllo", '') AS "CodiceControlloProblema",
       COALESCE(p."Posizione", '{}'::jsonb) AS "PosizioneProblema",
       concat_ws(' ', p."FirmaRisposta"->'Value'->>'CognomeAddetto', p."FirmaRisposta"->'Value'->>'NomeAddetto') AS "ValidatoDa"
FROM "MasterCheck" m
JOIN "SchedeDiLavoro" s ON s."Id" = m."IdSchedaDiLavoro"
JOIN "ControlliMasterCheck" cm ON cm."MasterCheckId" = m."Id"
LEFT JOIN "ProblemiRilevati" p ON p."SchedaDiLavoroId" = s."Id" AND (p."IdControlloMasterCheck"->>'Value')::uuid = cm."Id"
WHERE NOT m."Deleted"
UNION ALL
SELECT p."Id", s."IdCentro",
       (s."Appuntamento"->'Value'->>'DataAppuntamento')::date,
       (s."DataTermine"->>'Value')::timestamp::date,
       '00000000-0000-0000-0000-000000000000'::uuid, m."Id", s."Id",
       CASE p."TipoModelloControlloMasterCheck" WHEN 'P' THEN 'PN' WHEN 'F' THEN 'FR' WHEN 'L' THEN 'LA' ELSE '' END, '', '{}'::jsonb,
       m."ControlloPneumatici", m."ControlloFreni", m."ControlloLampade",
       p."Risposta", p."CodiceControllo", p."Posizione",
       concat_ws(' ', p."FirmaRisposta"->'Value'->>'CognomeAddetto', p."FirmaRisposta"->'Value'->>'NomeAddetto')
FROM "MasterCheck" m
JOIN "SchedeDiLavoro" s ON s."Id" = m."IdSchedaDiLavoro"
JOIN "ProblemiRilevati" p ON p."SchedaDiLavoroId" = s."Id" AND p."IdControlloMasterCheck"->>'Value' IS NULL
WHERE NOT m."Deleted";
