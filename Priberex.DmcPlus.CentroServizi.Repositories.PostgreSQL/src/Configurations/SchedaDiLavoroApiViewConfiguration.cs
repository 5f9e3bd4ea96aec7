/*
 * Maps the read-only SchedaDiLavoroApiView model onto the ViewSchedeDiLavoroApi database view.
 * Identity columns are flattened to their Value and rebuilt with Identity.From. The status goes
 * through its Codice. Optional values such as dates, vehicle and key number stay as jsonb Maybe
 * wrappers. The CRM and ERP codes are the exception: the model holds a plain string, while the
 * column stays jsonb.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DddInfrastructure.EF.PostgreSQL;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Priberex.DmcPlus.CentroServizi.Domain.QueryModel;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Configurations;

public class SchedaDiLavoroApiViewConfiguration : IEntityTypeConfiguration<SchedaDiLavoroApiView>
{
    public void Configure(EntityTypeBuilder<SchedaDiLavoroApiView> builder)
    {
        builder.ToView("ViewSchedeDiLavoroApi");
        builder.Property(x => x.Id)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("Id")
            .IsRequired();
        // Cancellation time stays a Maybe<Instant> in jsonb, so a job card that is not cancelled
        // holds the empty Maybe rather than SQL null.
        builder.Property(x => x.DataCancellazione)
            .HasJsonbColumnType<Maybe<NodaTime.Instant>>();
        // Unlike Id, IdCentro and IdCliente are not marked required.
        builder.Property(x => x.IdCentro)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("IdCentro");
        builder.Property(x => x.IdCliente)
            .HasConversion(x => x.Value, x => Identity.From(x))
            .HasColumnName("IdCliente");
        // The CRM and ERP codes stay jsonb, as the lookups test them by JSON containment; a read
        // gives the code itself.
        builder.Property(x => x.CodiceCrm)
            .HasColumnType("jsonb")
            .HasConversion(x => x, x => JsonbSerialization.Deserialize<Maybe<CodiceEsterno>>(x!).Match(c => c.Codice, (string?)null));
        // The write side passes the string through unchanged. On read, the jsonb text is
        // deserialized into Maybe<CodiceEsterno>, and Match returns its Codice, or null when the
        // Maybe is empty.
        builder.Property(x => x.CodiceErp)
            .HasColumnType("jsonb")
            .HasConversion(x => x, x => JsonbSerialization.Deserialize<Maybe<CodiceEsterno>>(x!).Match(c => c.Codice, (string?)null));
        builder.Property(x => x.IdVeicolo)
            .HasJsonbColumnType<Maybe<Identity>>();
        // Stato must always be present, because ParseCodice rebuilds the status from the stored
        // code.
        builder.Property(x => x.Stato)
            .HasConversion(x => x.Codice, x => StatoSchedaDiLavoro.ParseCodice(x))
            .HasColumnName("Stato")
            .IsRequired();
        builder.Property(x => x.NumeroChiave)
            .HasJsonbColumnType<Maybe<string>>();

        builder.Property(x => x.NoteCliente)
            .HasJsonbColumnType();
        builder.Property(x => x.NoteInterne)
            .HasJsonbColumnType();
        builder.Property(x => x.KilometriAttuali)
            .HasJsonbColumnType();
        // DataProssimaRevisione is a Maybe<YearMonth>, so it carries only a year and a month, with
        // no day.
        builder.Property(x => x.DataProssimaRevisione)
            .HasJsonbColumnType<Maybe<NodaTime.YearMonth>>();

        builder.Property(x => x.Appuntamento)
            .HasJsonbColumnType();
    }
}
