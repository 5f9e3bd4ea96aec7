/*
 * Adds an integer Ordine column to the MarchePneumatici table and describes, for EF Core, the
 * whole relational model this context maps once that column exists. Up and Down are the two halves
 * EF runs when moving the database forward past this migration or back before it, and they touch
 * only that one column. BuildTargetModel issues no SQL: entity by entity, it rebuilds the tables,
 * views, column types, keys, indexes and relationships EF should see after Up, and EF reads that
 * as this migration's target model. Property declarations for every entity come first, then the
 * relationships from child entities to SchedaDiLavoro or MasterCheck, then the navigations on
 * those parents; each pass reopens entities by their full type name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

using NodaTime;

using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
	/// <summary>
	/// Binds the migration to CentroServiziDbContext, so only that context's migration set picks it
	/// up. EF sorts migrations by the id string in the Migration attribute and writes that id to
	/// its history table once Up has run. If the id changes after the database is updated, EF sees
	/// an unapplied migration and runs Up again, and that Up tries to add a column that already
	/// exists.
	/// </summary>
	[DbContext(typeof(CentroServiziDbContext))]
	[Migration("20210122084837_y101")]
	public class AddOrdineMarchePneumatici : Migration
	{
		/// <summary>
		/// Adds Ordine as a NOT NULL integer column. The defaultValue of 0 is the value PostgreSQL
		/// writes into every row already in the table when the column is added. With three existing
		/// brands, all three read Ordine = 0 afterwards, so any sort on Ordine treats them as ties
		/// until each row is given its own value.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The column name, table and integer type must stay in step with the MarcaPneumatico
			// entry in BuildTargetModel, which declares Ordine as an int with column type integer.
			// If they drift apart, the recorded model and the real table disagree.
			migrationBuilder.AddColumn<int>(
				name: "Ordine",
				table: "MarchePneumatici",
				type: "integer",
				nullable: false,
				defaultValue: 0);
		}

		/// <summary>
		/// Reverses Up by dropping the column, which discards every stored Ordine value. Running Up
		/// again afterwards brings the column back with 0 in every row, not the earlier values.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			migrationBuilder.DropColumn(
				name: "Ordine",
				table: "MarchePneumatici");
		}

		/// <summary>
		/// Builds, in memory only, the model EF expects after Up. Entities are referenced by their
		/// full type-name strings, and most properties carry an explicit PostgreSQL column type, so
		/// the database shape is spelled out here rather than inferred from conventions.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
			// Sets Npgsql's identity-by-default strategy as the model-wide default for generated
			// integer columns. It also records 63 as the maximum identifier length, which is
			// PostgreSQL's limit; EF uses it when it shortens the names it builds for keys and
			// indexes.
			modelBuilder
				.UseIdentityByDefaultColumns()
				.HasAnnotation("Relational:MaxIdentifierLength", 63)
				.HasAnnotation("ProductVersion", "5.0.0");

			// Addetto maps to the Addetti table. The audit set seen here (CreatedBy, CreationDate,
			// Deleted, DeletedBy, DeletedDate, LastModifiedBy, LastModifiedDate and Version)
			// recurs on every aggregate below. The child entities under Entities and the
			// query-model views do not carry it.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Addetto", b =>
			{
				// Id is the uuid primary key in every table and view in this model. No
				// ValueGeneratedOnAdd is recorded for it, so EF expects the application to assign
				// each Guid before an insert.
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				// A max length of 50 becomes character varying(50), and PostgreSQL raises an error
				// on a longer value instead of truncating it. IsRequired makes the column NOT
				// NULL.
				b.Property<string>("Cognome")
				   .IsRequired()
				   .HasMaxLength(50)
				   .HasColumnType("character varying(50)");

				// UserInfo is a value object stored whole as one jsonb document, so its fields are
				// not separate columns. No index is declared over it here.
				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				// A NodaTime ZonedDateTime maps to timestamp with time zone. PostgreSQL stores
				// that type as an instant, so reading the value back yields the same instant but
				// not necessarily the zone it was written with.
				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				// Rows are flagged through this boolean, alongside DeletedBy and DeletedDate;
				// nothing in this model removes them. Filtering out flagged rows on reads is not
				// expressed in this mapping.
				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				// Maybe<UserInfo> is marked required and stored as jsonb, so the column is NOT
				// NULL even for rows that were never flagged. The empty Maybe therefore has to be
				// written as a JSON value rather than SQL NULL, and a query for unflagged rows
				// cannot rely on IS NULL here.
				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				// Unlike CreationDate, this optional time is stored as jsonb rather than timestamp
				// with time zone. SQL comparisons or ordering on it would have to go through the
				// JSON content.
				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				// IdCentro is a bare uuid with no relationship declared to Centri. The database
				// therefore does not check that the centre exists, and deleting a centre leaves
				// these rows untouched.
				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Nome")
				   .IsRequired()
				   .HasMaxLength(50)
				   .HasColumnType("character varying(50)");

				// Ruolo, and Stato below, are limited to one character, so every code stored in
				// them must fit in a single character. PostgreSQL rejects a longer value.
				b.Property<string>("Ruolo")
					.IsRequired()
					.HasMaxLength(1)
					.HasColumnType("character varying(1)")
					.HasColumnName("Ruolo");

				b.Property<string>("Stato")
					.IsRequired()
					.HasMaxLength(1)
					.HasColumnType("character varying(1)")
					.HasColumnName("Stato");

				// numeric(20,0) holds any whole number of up to 20 digits, enough for the full
				// unsigned 64-bit range up to 18446744073709551615. As a concurrency token,
				// Version's originally read value goes into the WHERE clause of each UPDATE and
				// DELETE EF issues. If another writer changed it first, zero rows match and
				// SaveChanges throws DbUpdateConcurrencyException.
				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("Addetti");
			});

			// Centro maps to Centri, with btree indexes on CodiceCentro and IdProprieta for
			// lookups by code or by owning Proprieta. The CodiceCentro index is not unique, so the
			// database accepts duplicate codes.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Centro", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("CodiceCentro")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("CodiceCentro");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdProprieta")
					.HasColumnType("uuid")
					.HasColumnName("IdProprieta");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				// Even a Maybe<string> is stored as jsonb rather than as a nullable text column,
				// the same pattern every Maybe property in this model follows.
				b.Property<Maybe<string>>("NomeErp")
					.IsRequired()
					.HasColumnType("jsonb");

				// Recapito is not wrapped in Maybe and is required, so every Centri row must hold
				// a contact document.
				b.Property<Recapito>("Recapito")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.HasIndex("CodiceCentro");

				b.HasIndex("IdProprieta");

				b.ToTable("Centri");
			});

			// Cliente keeps a B2B and a B2C anagrafica as two separate Maybe jsonb columns, beside
			// a Tipo code of at most three characters. Nothing in the mapping ties Tipo to which
			// of the two is filled.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Cliente", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<AnagraficaClienteB2B>>("AnagraficaB2B")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<AnagraficaClienteB2C>>("AnagraficaB2C")
					.IsRequired()
					.HasColumnType("jsonb");

				// CodiceCrm and CodiceErp are external codes held in jsonb. The GIN indexes
				// declared below let lookups into that JSON, such as containment with @>, use an
				// index.
				b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<CodiceEsterno>>("CodiceErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<Maybe<string>>("CrmVersion")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("ErpVersion")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<Guid>("IdProprieta")
					.HasColumnType("uuid")
					.HasColumnName("IdProprieta");

				b.Property<InformativaPrivacy>("InformativaPrivacy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Tipo")
					.IsRequired()
					.HasMaxLength(3)
					.HasColumnType("character varying(3)")
					.HasColumnName("Tipo");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				// A GIN index over a jsonb column indexes its keys and values, which serves the
				// containment and key-existence operators. Equality on the whole document or range
				// comparisons do not use it.
				b.HasIndex("CodiceCrm")
					.HasMethod("gin");

				b.HasIndex("CodiceErp")
					.HasMethod("gin");

				b.HasIndex("IdProprieta");

				b.ToTable("Clienti");
			});

			// ConfigurazioneCentro holds two integer day counts per centre. Both columns are NOT
			// NULL because int is non-nullable, so a count never set in the entity is stored as 0.
			// There is no unique index on IdCentro, so the database allows several configurations
			// for the same centre.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneCentro", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<int>("NumeroGiorniFuturi")
					.HasColumnType("integer");

				b.Property<int>("NumeroGiorniPassati")
					.HasColumnType("integer");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("ConfigurazioniCentro");
			});

			// ConfigurazioneSistema stores a language code as text and a default
			// TemplateMasterCheck id as a bare uuid. No foreign key to TemplateMasterCheck is
			// declared for that id.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ConfigurazioneSistema", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdTemplateMasterCheckPredefinito")
					.HasColumnType("uuid")
					.HasColumnName("IdTemplateMasterCheckPredefinito");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Lingua")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Lingua");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("ConfigurazioniSistema");
			});

			// MarcaPneumatico is the entity whose table Up changes. Apart from Ordine, its columns
			// are the shared audit set and a 50-character Nome.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MarcaPneumatico", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				// Ordine is recorded as a non-nullable int on an integer column. The 0 used during
				// Up is not part of this mapping, so EF always sends the entity's own value on
				// insert, which is 0 if it was never set.
				b.Property<int>("Ordine")
					.HasColumnType("integer");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("MarchePneumatici");
			});

			// MasterCheck points to its SchedaDiLavoro through a bare uuid. It owns its
			// ControlliMasterCheck rows through the required, cascading relationship declared near
			// the end. ControlloFreni, ControlloLampade and ControlloPneumatici are each stored as
			// a whole jsonb document.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<bool>("ChilometriValidati")
					.HasColumnType("boolean");

				b.Property<ControlloFreni>("ControlloFreni")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ControlloLampade>("ControlloLampade")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ControlloPneumatici>("ControlloPneumatici")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdSchedaDiLavoro")
					.HasColumnType("uuid")
					.HasColumnName("IdSchedaDiLavoro");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				// Validato and ValidatoConErrori are independent booleans, so the database allows
				// every combination of the two.
				b.Property<bool>("Validato")
					.HasColumnType("boolean");

				b.Property<bool>("ValidatoConErrori")
					.HasColumnType("boolean");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("MasterCheck");
			});

			// Here IdCentro is a Maybe<Identity> in jsonb, not a uuid as on Addetto or Ponte, so a
			// model may have no centre. No index is declared on it, so filtering by centre cannot
			// use an index from this model.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloControlloMasterCheck", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Codice")
				   .IsRequired()
				   .HasColumnType("text")
				   .HasColumnName("Codice");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("MostraNonVerificabile")
					.HasColumnType("boolean");

				b.Property<bool>("MostraPulsantiSiNo")
					.HasColumnType("boolean");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<bool>("NonModificabile")
					.HasColumnType("boolean");

				// Stato and Tipo are unbounded text here, unlike the one-character Stato on
				// Addetto and Ponte.
				b.Property<string>("Stato")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Stato");

				b.Property<string>("Testo")
					.IsRequired()
					.HasMaxLength(250)
					.HasColumnType("character varying(250)");

				b.Property<string>("Tipo")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Tipo");

				b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("ModelliControlloMasterCheck");
			});

			// PrezzoUnitario is a Maybe<Importo>, so a service model may carry no price. Because
			// the Importo value object is stored whole in jsonb, there is no numeric column here
			// that SQL could sum or sort by.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.ModelloServizio", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<bool>("CambioStagionale")
					.HasColumnType("boolean");

				b.Property<string>("CategoriaLavoro")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("CategoriaLavoro");

				b.Property<string>("Codice")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Codice");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(250)
					.HasColumnType("character varying(250)");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("ModelliServizio");
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.PacchettoServizi", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Codice")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Codice");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(250)
					.HasColumnType("character varying(250)");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				// Servizi keeps the package's service ids as one jsonb array inside the row.
				// Unlike a join table, it has no foreign keys: ids of removed services stay in the
				// list unless the domain removes them, and duplicate ids are not rejected.
				b.Property<ImmutableList<Identity>>("Servizi")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("PacchettiServizi");
			});

			// Ponte has the same shape as Addetto for its own fields: a required 50-character
			// Nome, a one-character Stato and a bare uuid IdCentro.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Ponte", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<string>("Stato")
					.IsRequired()
					.HasMaxLength(1)
					.HasColumnType("character varying(1)")
					.HasColumnName("Stato");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("Ponti");
			});

			// Proprieta keeps CodiceProprieta, PartitaIva and RagioneSociale as required text with
			// no index. This model therefore sets up neither uniqueness nor indexed lookup on
			// them.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Proprieta", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("CodiceProprieta")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("CodiceProprieta");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("PartitaIva")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("PartitaIva");

				b.Property<string>("RagioneSociale")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("RagioneSociale");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("Proprieta");
			});

			// SchedaDiLavoro is the parent of eight child tables declared in the relationship pass
			// below: three work tables, four tyre tables and ProblemiRilevati. Each child row
			// carries a SchedaDiLavoroId and is deleted with its scheda. IdCentro and IdCliente
			// are indexed uuids, while IdVeicolo is an optional Identity in jsonb.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<Appuntamento>>("Appuntamento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<CodiceEsterno>>("CodiceErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<Maybe<string>>("CrmVersion")
					.IsRequired()
					.HasColumnType("jsonb");

				// DataProssimaRevisione holds only a year and month as a NodaTime YearMonth. Like
				// the LocalDateTime DataTermine, it is stored as jsonb rather than in a date or
				// timestamp column.
				b.Property<Maybe<YearMonth>>("DataProssimaRevisione")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<LocalDateTime>>("DataTermine")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("ErpVersion")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<Guid>("IdCliente")
					.HasColumnType("uuid")
					.HasColumnName("IdCliente");

				// IdTemplateMasterCheck is a non-nullable uuid, so every scheda row must name a
				// template. No foreign key to TemplateMasterCheck enforces that the template
				// exists.
				b.Property<Guid>("IdTemplateMasterCheck")
					.HasColumnType("uuid")
					.HasColumnName("IdTemplateMasterCheck");

				b.Property<Maybe<Identity>>("IdVeicolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("InformativaPrivacyComunicata")
					.HasColumnType("boolean");

				b.Property<Maybe<IspezioneVeicolo>>("IspezioneVeicolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Kilometri>>("KilometriAttuali")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<Maybe<Note>>("NoteCliente")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Note>>("NoteInterne")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("OrigineErp")
					.HasColumnType("boolean");

				b.Property<string>("Stato")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Stato");

				// TipoCliente uses the same three-character limit as Cliente.Tipo, so any value
				// that fits there fits here.
				b.Property<string>("TipoCliente")
					.IsRequired()
					.HasMaxLength(3)
					.HasColumnType("character varying(3)")
					.HasColumnName("TipoCliente");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.HasIndex("CodiceCrm")
					.HasMethod("gin");

				b.HasIndex("CodiceErp")
					.HasMethod("gin");

				b.HasIndex("IdCentro");

				b.HasIndex("IdCliente");

				b.ToTable("SchedeDiLavoro");
			});

			// Controlli here is an ImmutableList stored as one jsonb array inside the template
			// row. This differs from MasterCheck.Controlli, which is a separate
			// ControlliMasterCheck table joined by a foreign key.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateMasterCheck", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Codice")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Codice");

				b.Property<ImmutableList<ModelloControlloTemplateMasterCheck>>("Controlli")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<string>("Stato")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Stato");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("TemplateMasterCheck");
			});

			// Modelli is an immutable list stored in jsonb. IdCentro is a non-nullable uuid here,
			// so a template always names one centre, whereas a ModelloServizio may have none.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.TemplateModelliServizi", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<ImmutableList<ModelloServizioTemplateModelliServizi>>("Modelli")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.ToTable("TemplateModelliServizi");
			});

			// UtenteApi maps to UtentiApi. IdCentro and IdProprieta are both optional jsonb
			// identities, so as far as the database is concerned a user can be tied to a centre, a
			// Proprieta, both or neither.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.UtenteApi", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<bool>("Abilitato")
					.HasColumnType("boolean");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Culture")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Culture");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Denominazione")
					.IsRequired()
					.HasMaxLength(128)
					.HasColumnType("character varying(128)");

				b.Property<string>("Email")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Email");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdProprieta")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Password")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Password");

				b.Property<Maybe<ResetPasswordToken>>("ResetPasswordToken")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<LocalDateTime>>("UltimoAccesso")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Username")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Username");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				// The unique index makes PostgreSQL reject a second row with the same Username.
				// Deleted is not part of the index, so flagged rows count too, and reusing a
				// flagged user's name fails with a unique violation.
				b.HasIndex("Username")
					.IsUnique();

				b.ToTable("UtentiApi");
			});

			// Veicolo has btree indexes on IdCliente, IdProprieta and Targa, plus GIN indexes on
			// the two external codes. The Targa index is not unique, so the database accepts the
			// same plate on several rows.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.Veicolo", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<CodiceEsterno>>("CodiceCrm")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<CodiceEsterno>>("CodiceErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("CreatedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("CreationDate")
					.HasColumnType("timestamp with time zone");

				b.Property<Maybe<string>>("CrmVersion")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("Deleted")
					.HasColumnType("boolean");

				b.Property<Maybe<UserInfo>>("DeletedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ZonedDateTime>>("DeletedDate")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<AnagraficaPersona>>("Driver")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("ErpVersion")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<AnagraficaGestore>>("Gestore")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<Guid>("IdCliente")
					.HasColumnType("uuid")
					.HasColumnName("IdCliente");

				b.Property<Guid>("IdProprieta")
					.HasColumnType("uuid")
					.HasColumnName("IdProprieta");

				b.Property<Maybe<InformazioniVeicolo>>("Informazioni")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<UserInfo>("LastModifiedBy")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<ZonedDateTime>("LastModifiedDate")
					.HasColumnType("timestamp with time zone");

				b.Property<string>("Targa")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Targa");

				b.Property<string>("Tipo")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Tipo");

				b.Property<string>("TipoCliente")
					.IsRequired()
					.HasMaxLength(3)
					.HasColumnType("character varying(3)")
					.HasColumnName("TipoCliente");

				b.Property<decimal>("Version")
					.IsConcurrencyToken()
					.HasColumnType("numeric(20,0)");

				b.HasKey("Id");

				b.HasIndex("CodiceCrm")
					.HasMethod("gin");

				b.HasIndex("CodiceErp")
					.HasMethod("gin");

				b.HasIndex("IdCliente");

				b.HasIndex("IdProprieta");

				b.HasIndex("Targa");

				b.ToTable("Veicoli");
			});

			// ControlloMasterCheck is a child of MasterCheck rather than an aggregate. It has no
			// audit columns and no Version token of its own.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<EsitoControlloMasterCheck>>("Esito")
					.IsRequired()
					.HasColumnType("jsonb");

				// MasterCheckId is a non-nullable uuid and the relationship below is required. A
				// control row therefore cannot exist without its MasterCheck, and it is deleted
				// along with it.
				b.Property<Guid>("MasterCheckId")
					.HasColumnType("uuid");

				b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("ModelloEsitoNegativo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<ModelloValoreControlloMasterCheck>>("ModelloValore")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("MostraNonVerificabile")
					.HasColumnType("boolean");

				b.Property<bool>("MostraPulsantiSiNo")
					.HasColumnType("boolean");

				b.Property<bool>("Obbligatorio")
					.HasColumnType("boolean");

				// Ordine is a plain integer with no unique constraint, so two controls of the same
				// MasterCheck may share a position.
				b.Property<int>("Ordine")
					.HasColumnType("integer");

				b.Property<string>("Testo")
					.IsRequired()
					.HasMaxLength(250)
					.HasColumnType("character varying(250)");

				// Tipo is limited to two characters, so any longer code is rejected by PostgreSQL.
				b.Property<string>("Tipo")
					.IsRequired()
					.HasMaxLength(2)
					.HasColumnType("character varying(2)")
					.HasColumnName("Tipo");

				b.HasKey("Id");

				b.HasIndex("MasterCheckId");

				b.ToTable("ControlliMasterCheck");

				// Sets this marker text as the PostgreSQL comment on the table. The same marker is
				// set on all nine child tables under Entities, and nothing in this migration reads
				// it.
				b.HasComment("AutomaticEagerLoading");
			});

			// Lavoro is the widest of the three work tables. On top of the fields it shares with
			// the other two, it carries CategoriaErp, CodiceArticolo and NumeroRigaErp, plus a GIN
			// index on CodiceArticolo.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<bool>("CambioStagionale")
					.HasColumnType("boolean");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<string>>("CategoriaErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Note>>("Commento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(100)
					.HasColumnType("character varying(100)");

				b.Property<bool>("Eseguito")
					.HasColumnType("boolean");

				b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdAddettoAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdModelloLavoro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdPonteAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				// Even this optional int is stored as jsonb, so the row number cannot be compared
				// numerically in SQL without first extracting it from the JSON.
				b.Property<Maybe<int>>("NumeroRigaErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Quantita>>("Quantita")
					.IsRequired()
					.HasColumnType("jsonb");

				// Guid? makes the foreign key nullable, so the database accepts a Lavori row with
				// no scheda. The cascade declared below removes the rows that do have one when
				// their scheda is deleted.
				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.HasKey("Id");

				b.HasIndex("CodiceArticolo")
					.HasMethod("gin");

				// An index on the foreign key lets both the loading of a scheda's children and the
				// cascade on delete find matching rows without scanning the whole table.
				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("Lavori");

				b.HasComment("AutomaticEagerLoading");
			});

			// LavoroAddizionale refers to its ProblemaRilevato through a non-nullable
			// IdProblemaRilevato uuid. No foreign key to ProblemiRilevati is declared for it.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<Note>>("Commento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(100)
					.HasColumnType("character varying(100)");

				b.Property<bool>("Eseguito")
					.HasColumnType("boolean");

				b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdAddettoAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdModelloLavoro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdPonteAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdProblemaRilevato")
					.HasColumnType("uuid")
					.HasColumnName("IdProblemaRilevato");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Quantita>>("Quantita")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("LavoriAddizionali");

				b.HasComment("AutomaticEagerLoading");
			});

			// Same columns as LavoroAddizionale, without IdProblemaRilevato.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<Note>>("Commento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(100)
					.HasColumnType("character varying(100)");

				b.Property<bool>("Eseguito")
					.HasColumnType("boolean");

				b.Property<Maybe<FirmaAddetto>>("FirmaEsecuzione")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdAddettoAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdModelloLavoro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdPonteAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Quantita>>("Quantita")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("LavoriAggiuntiDalTecnico");

				b.HasComment("AutomaticEagerLoading");
			});

			// The four tyre tables share Cai, Categoria, Dot, IdMarca, Misura, Modello and
			// NomeMarca. IdMarca has no foreign key to MarchePneumatici. NomeMarca keeps the brand
			// name in the row itself, with the same 50-character limit as MarcaPneumatico.Nome.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<string>>("Cai")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<string>>("Dot")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdMarca")
					.HasColumnType("uuid")
					.HasColumnName("IdMarca");

				b.Property<MisuraPneumatico>("Misura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("Modello")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("NomeMarca")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				// Posizione is an optional jsonb value here, while PneumaticoInUso and
				// PneumaticoSmontato store it as required text.
				b.Property<Maybe<PosizionePneumatico>>("Posizione")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.Property<Maybe<TipoCerchioPneumatico>>("TipoCerchio")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("Ubicazione")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<UsuraPneumatico>>("Usura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("Utilizzato")
					.HasColumnType("boolean");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("PneumaticiInDeposito");

				b.HasComment("AutomaticEagerLoading");
			});

			// PneumaticoInUso adds a Nuovo flag and an optional IdLavoro identity in jsonb, which
			// links the tyre to a work line without a foreign key.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<string>>("Cai")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<string>>("Dot")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdLavoro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdMarca")
					.HasColumnType("uuid")
					.HasColumnName("IdMarca");

				b.Property<MisuraPneumatico>("Misura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("Modello")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("NomeMarca")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<bool>("Nuovo")
					.HasColumnType("boolean");

				b.Property<string>("Posizione")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Posizione");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.Property<Maybe<UsuraPneumatico>>("Usura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("PneumaticiInUso");

				b.HasComment("AutomaticEagerLoading");
			});

			// PneumaticoSmontato adds a required text Destinazione to the shared tyre columns.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<string>>("Cai")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<string>("Destinazione")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Destinazione");

				b.Property<Maybe<string>>("Dot")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdLavoro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdMarca")
					.HasColumnType("uuid")
					.HasColumnName("IdMarca");

				b.Property<MisuraPneumatico>("Misura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("Modello")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("NomeMarca")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<string>("Posizione")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Posizione");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.Property<Maybe<UsuraPneumatico>>("Usura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("PneumaticiSmontati");

				b.HasComment("AutomaticEagerLoading");
			});

			// PneumaticoVenduto differs from the other tyre tables in three ways. IdLavoro is a
			// non-nullable uuid rather than an optional jsonb identity, the table has a Montato
			// flag, and it has no Usura column.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<string>>("Cai")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<string>>("Dot")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdLavoro")
					.HasColumnType("uuid")
					.HasColumnName("IdLavoro");

				b.Property<Guid>("IdMarca")
					.HasColumnType("uuid")
					.HasColumnName("IdMarca");

				b.Property<MisuraPneumatico>("Misura")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<string>>("Modello")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("Montato")
					.HasColumnType("boolean");

				b.Property<string>("NomeMarca")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("PneumaticiVenduti");

				b.HasComment("AutomaticEagerLoading");
			});

			// IdControlloMasterCheck is an optional jsonb identity, so the link back to a control
			// is neither enforced nor required. DescrizioniProblemiRilevati keeps its list of
			// descriptions as one jsonb array.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<string>>("DescrizionePosizioneControllo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("DescrizioneTipologiaControllo")
					.IsRequired()
					.HasColumnType("text");

				b.Property<ImmutableList<DescrizioneProblemaRilevato>>("DescrizioniProblemiRilevati")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdControlloMasterCheck")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Risposta")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Risposta");

				b.Property<Guid?>("SchedaDiLavoroId")
					.HasColumnType("uuid");

				b.Property<string>("TipoModelloControlloMasterCheck")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("TipoModelloControlloMasterCheck");

				b.HasKey("Id");

				b.HasIndex("SchedaDiLavoroId");

				b.ToTable("ProblemiRilevati");

				b.HasComment("AutomaticEagerLoading");
			});

			// Entities mapped with ToView describe rows EF reads from database views. Up creates
			// no view, so ViewClienti and the other views below must already exist with matching
			// column names and types for queries on them to work. Their keys only let EF identify
			// and track rows; PostgreSQL does not enforce them.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ClienteView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Cellulare")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Comune")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Denominazione")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Email")
					.IsRequired()
					.HasColumnType("text");

				b.Property<Guid>("IdProprieta")
					.HasColumnType("uuid")
					.HasColumnName("IdProprieta");

				b.Property<string>("Provincia")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Tipo")
					.IsRequired()
					.HasMaxLength(3)
					.HasColumnType("character varying(3)")
					.HasColumnName("Tipo");

				b.HasKey("Id");

				b.ToView("ViewClienti");
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAddizionaleView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("AddettoAssegnato")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<Note>>("Commento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<bool>("Eseguito")
					.HasColumnType("boolean");

				b.Property<Maybe<Identity>>("IdAddettoAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdPonteAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("PonteAssegnato")
					.IsRequired()
					.HasColumnType("text");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Quantita>>("Quantita")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.ToView("ViewLavoriAddizionali");
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroAggiuntoDalTecnicoView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("AddettoAssegnato")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<Note>>("Commento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<bool>("Eseguito")
					.HasColumnType("boolean");

				b.Property<Maybe<Identity>>("IdAddettoAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdPonteAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("PonteAssegnato")
					.IsRequired()
					.HasColumnType("text");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Quantita>>("Quantita")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.ToView("ViewLavoriAggiuntiDalTecnico");
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.LavoroView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("AddettoAssegnato")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("Categoria")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Categoria");

				b.Property<Maybe<string>>("CategoriaErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<CodiceEsterno>>("CodiceArticolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Note>>("Commento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<bool>("Eseguito")
					.HasColumnType("boolean");

				b.Property<Maybe<Identity>>("IdAddettoAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdPonteAssegnato")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<int>>("NumeroRigaErp")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("PonteAssegnato")
					.IsRequired()
					.HasColumnType("text");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Quantita>>("Quantita")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.ToView("ViewLavori");
			});

			// Every row carries a non-nullable TemplateId uuid, which lets queries select the
			// controls belonging to one template.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloControlloTemplateMasterCheckView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("Codice")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Codice");

				b.Property<Maybe<EsitoNegativoModelloControlloMasterCheck>>("EsitoNegativo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("MostraNonVerificabile")
					.HasColumnType("boolean");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<string>("Stato")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Stato");

				b.Property<Guid>("TemplateId")
					.HasColumnType("uuid")
					.HasColumnName("TemplateId");

				b.Property<string>("Testo")
					.IsRequired()
					.HasMaxLength(250)
					.HasColumnType("character varying(250)");

				b.Property<string>("Tipo")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Tipo");

				b.Property<Maybe<ModelloValoreControlloMasterCheck>>("Valore")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.ToView("ViewModelliControlloTemplateMasterCheck");
			});

			// Rows carry both IdTemplateModelliServizi and IdCentroTemplateModelliServizi as
			// non-nullable uuids, next to the model's own optional jsonb IdCentro.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.ModelloServizioView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<bool>("CambioStagionale")
					.HasColumnType("boolean");

				b.Property<string>("CategoriaLavoro")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("CategoriaLavoro");

				b.Property<string>("Codice")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Codice");

				b.Property<string>("Descrizione")
					.IsRequired()
					.HasMaxLength(250)
					.HasColumnType("character varying(250)");

				b.Property<Maybe<Identity>>("IdCentro")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid>("IdCentroTemplateModelliServizi")
					.HasColumnType("uuid")
					.HasColumnName("IdCentroTemplateModelliServizi");

				b.Property<Guid>("IdTemplateModelliServizi")
					.HasColumnType("uuid")
					.HasColumnName("IdTemplateModelliServizi");

				b.Property<string>("Nome")
					.IsRequired()
					.HasMaxLength(50)
					.HasColumnType("character varying(50)");

				b.Property<Maybe<Importo>>("PrezzoUnitario")
					.IsRequired()
					.HasColumnType("jsonb");

				b.HasKey("Id");

				b.ToView("ViewModelliServizi");
			});

			// Several columns in this view lack IsRequired or use nullable CLR types such as
			// Guid?, LocalDate? and LocalTime?. The view may return NULL for those columns, and EF
			// reads it as null.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.SchedaDiLavoroView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<Maybe<IspezioneVeicolo>>("AnalisiVeicolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Appuntamento>>("Appuntamento")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<bool>("CambioStagionale")
					.HasColumnType("boolean");

				b.Property<string>("CognomeAddettoAssegnato")
					.HasColumnType("text");

				// DataAppuntamento and OraAppuntamento expose an appointment as PostgreSQL date
				// and time columns, read as NodaTime LocalDate and LocalTime, while the whole
				// Appuntamento stays in jsonb.
				b.Property<LocalDate?>("DataAppuntamento")
					.HasColumnType("date");

				b.Property<Maybe<LocalDateTime>>("DataTermine")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("DenominazioneCliente")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("DescrizioneLavori")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("DescrizioneVeicolo")
					.IsRequired()
					.HasColumnType("text");

				// DescrizioniLavori is an IEnumerable<string> read from jsonb, while
				// DescrizioneLavori above is a single text value.
				b.Property<IEnumerable<string>>("DescrizioniLavori")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Guid?>("IdAddettoAssegnato")
					.HasColumnType("uuid");

				b.Property<Guid>("IdCentro")
					.HasColumnType("uuid")
					.HasColumnName("IdCentro");

				b.Property<Guid>("IdCliente")
					.HasColumnType("uuid")
					.HasColumnName("IdCliente");

				b.Property<Guid?>("IdPonteAssegnato")
					.HasColumnType("uuid");

				b.Property<Maybe<Identity>>("IdVeicolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<InformazioniVeicolo>>("InformazioniVeicolo")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<Maybe<Kilometri>>("KilometriAttuali")
					.IsRequired()
					.HasColumnType("jsonb");

				b.Property<string>("NomeAddettoAssegnato")
					.HasColumnType("text");

				b.Property<Maybe<Note>>("NoteCliente")
					.IsRequired()
					.HasColumnType("jsonb");

				// The four counts are non-nullable int, so the view must return a number for each
				// row; a NULL in any of them makes EF fail when it reads the row.
				b.Property<int>("NumeroLavori")
					.HasColumnType("integer");

				b.Property<int>("NumeroProblemiRilevati")
					.HasColumnType("integer");

				b.Property<int>("NumeroProblemiRilevatiDaGestire")
					.HasColumnType("integer");

				b.Property<int>("NumeroProblemiRilevatiGestiti")
					.HasColumnType("integer");

				b.Property<LocalTime?>("OraAppuntamento")
					.HasColumnType("time");

				b.Property<bool>("OrigineErp")
					.HasColumnType("boolean");

				b.Property<string>("PonteAssegnato")
					.HasColumnType("text");

				b.Property<string>("Stato")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Stato");

				b.Property<string>("Targa")
					.HasColumnType("text");

				b.Property<string>("TipoCliente")
					.IsRequired()
					.HasMaxLength(3)
					.HasColumnType("character varying(3)")
					.HasColumnName("TipoCliente");

				b.Property<string>("TipoVeicolo")
					.HasColumnType("text");

				b.HasKey("Id");

				b.ToView("ViewSchedeDiLavoro");
			});

			// VeicoloView exposes the driver and gestore names as required text, while Veicolo
			// keeps those anagrafiche inside optional jsonb documents.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.QueryModel.VeicoloView", b =>
			{
				b.Property<Guid>("Id")
					.HasColumnType("uuid")
					.HasColumnName("Id");

				b.Property<string>("DenominazioneCliente")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("DenominazioneDriver")
					.IsRequired()
					.HasColumnType("text");

				b.Property<string>("DenominazioneGestore")
					.IsRequired()
					.HasColumnType("text");

				b.Property<Guid>("IdCliente")
					.HasColumnType("uuid")
					.HasColumnName("IdCliente");

				b.Property<Guid>("IdProprieta")
					.HasColumnType("uuid")
					.HasColumnName("IdProprieta");

				b.Property<string>("Targa")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Targa");

				b.Property<string>("Tipo")
					.IsRequired()
					.HasColumnType("text")
					.HasColumnName("Tipo");

				b.Property<string>("TipoCliente")
					.IsRequired()
					.HasMaxLength(3)
					.HasColumnType("character varying(3)")
					.HasColumnName("TipoCliente");

				b.HasKey("Id");

				b.ToView("ViewVeicoli");
			});

			// From here on, each child entity is reopened by its type name to declare its
			// relationship. HasOne with a null navigation means the child has no property pointing
			// back at its parent; only the named collection exists, on the parent side.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ControlloMasterCheck", b =>
			{
				// This relationship is required and cascading. Deleting a MasterCheck row deletes
				// all of its ControlliMasterCheck rows in the database, and EF also deletes the
				// tracked children when it deletes a tracked parent.
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", null)
					.WithMany("Controlli")
					.HasForeignKey("MasterCheckId")
					.OnDelete(DeleteBehavior.Cascade)
					.IsRequired();
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.Lavoro", b =>
			{
				// Without IsRequired, and with the nullable SchedaDiLavoroId, this relationship is
				// optional. OnDelete is still Cascade, so deleting a scheda deletes its Lavori
				// rows instead of setting their key to null.
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("Lavori")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAddizionale", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("LavoriAddizionali")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.LavoroAggiuntoDalTecnico", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("LavoriAggiuntiDalTecnico")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			// Each tyre table joins SchedaDiLavoro the same way, with one collection per table. A
			// tyre row therefore belongs to at most one scheda and is deleted when that scheda is
			// deleted.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInDeposito", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("PneumaticiInDeposito")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoInUso", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("PneumaticiInUso")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoSmontato", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("PneumaticiSmontati")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.PneumaticoVenduto", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("PneumaticiVenduti")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Entities.ProblemaRilevato", b =>
			{
				b.HasOne("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", null)
					.WithMany("ProblemiRilevati")
					.HasForeignKey("SchedaDiLavoroId")
					.OnDelete(DeleteBehavior.Cascade);
			});

			// Navigation records which collection property on the parent each relationship above
			// fills; for MasterCheck that is only Controlli.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.MasterCheck", b =>
			{
				b.Navigation("Controlli");
			});

			// These eight names must match the WithMany names in the relationship pass above, one
			// for each cascading child table of SchedaDiLavoro.
			modelBuilder.Entity("Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates.SchedaDiLavoro", b =>
			{
				b.Navigation("Lavori");

				b.Navigation("LavoriAddizionali");

				b.Navigation("LavoriAggiuntiDalTecnico");

				b.Navigation("PneumaticiInDeposito");

				b.Navigation("PneumaticiInUso");

				b.Navigation("PneumaticiSmontati");

				b.Navigation("PneumaticiVenduti");

				b.Navigation("ProblemiRilevati");
			});
		}
	}
}
