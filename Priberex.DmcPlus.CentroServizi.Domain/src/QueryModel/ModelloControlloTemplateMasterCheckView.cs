/*
 * Exposes one check-model row of a template, with two computed flags derived from the optional
 * Valore and EsitoNegativo. Properties have private setters and no initializers. They keep their
 * type defaults until assigned from inside the class or by reflection.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;

namespace Priberex.DmcPlus.CentroServizi.Domain.QueryModel;

public class ModelloControlloTemplateMasterCheckView
{
    public Identity                                         Id                      { get; private set; }
    public Maybe<Identity>                                  IdCentro                { get; private set; }
    public CodiceControlloMasterCheck                       Codice                  { get; private set; }
    public string                                           Nome                    { get; private set; }
    public string                                           Testo                   { get; private set; }
    public TipoModelloControlloMasterCheck                  Tipo                    { get; private set; }
    public StatoModelloControlloMasterCheck                 Stato                   { get; private set; }
    public Maybe<ModelloValoreControlloMasterCheck>         Valore                  { get; private set; }
    public Maybe<EsitoNegativoModelloControlloMasterCheck>  EsitoNegativo           { get; private set; }
    /// <summary>
    /// True only when EsitoNegativo holds a Just instance. A Nothing value gives false, and so does
    /// an unassigned null property, since an is-pattern never matches null.
    /// </summary>
    public bool                                             MostraPulsantiSiNo      => EsitoNegativo is Just<EsitoNegativoModelloControlloMasterCheck>;
    public bool                                             MostraNonVerificabile   { get; private set; }
    /// <summary>
    /// Follows the same rule as MostraPulsantiSiNo, applied to Valore.
    /// </summary>
    public bool                                             MostraValore            => Valore is Just<ModelloValoreControlloMasterCheck>;
    public Identity                                         TemplateId              { get; private set; }
}
