/*
 * Declares one method that creates a LetturaFaq from a Centro and a Faq.
 */
using Priberex.DmcPlus.CentroServizi.Domain.Model.Aggregates;

namespace Priberex.DmcPlus.CentroServizi.Domain.Factories;

public interface ILetturaFaqFactory
{
    LetturaFaq Crea(Centro centro, Faq faq);
}
