using System.Text.Json.Serialization;
using Priberex.DddInfrastructure.Core;

namespace Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects
{
    /// <summary>
    /// Representa´a una nota legata al relativo evento
    /// </summary>
    public class Note : ValueObject<Note>
    {
        /// <summary>
        /// Contiene il valore della nota
        /// </summary>
        [JsonInclude] public string Valore { get; private set; }

        /// <summary>
        /// Rappresenta una nota per l'evento
        /// </summary>
        /// <param name="valore">Valore della nota</param>
        [Obsolete(ObsoleteMessages.OBSOLETE_PUBLIC_FORMER_ONLY_USED_BY_JSONCONSTRUCTOR)]
        public Note(string valore)
        {
            // Any string is accepted here, including empty or whitespace-only text.
            Valore = valore;
        }

        /// <summary>
        /// Rappresenta una nota vuota
        /// </summary>
        public static Note Empty => new(string.Empty);

        /// <summary>
        /// Create a new <see cref="Note"/> from <see param="valore"/> regardless that it is empty or not. 
        /// </summary>
        /// <param name="valore"></param>
        public static Note Parse(string valore)
        {
            // Unlike ParseFromNullable, an empty or whitespace-only value still produces a Note.
            return new Note(valore);
        }

        /// <summary>
        /// Create a new <see cref="Maybe{Note}"/> value:
        /// * if <see param="valore"/> is an empty string then <see cref="Nothing{TValue}"/> will be returned;
        /// * in other cases then <see cref="Just{TType}"/> will be returned.
        /// </summary>
        /// <param name="valore"></param>
        /// <returns></returns>
        public static Maybe<Note> ParseFromNullable(string valore)
        {
            // Whitespace-only text counts as missing too, so "  " gives Nothing just like an empty
            // string.
            if (string.IsNullOrWhiteSpace(valore)) return new Nothing<Note>();

            return new Note(valore).ToMaybe();
        }

        internal static Maybe<Note> Append(Maybe<Note> source, string append, string separator)
        {
            // When there is no note yet, the separator is dropped and the result holds only the
            // appended text.
            if (source is Nothing<Note>) return new Note(append).ToMaybe();

            // Example: note "A", append "B" with separator "; " gives "A; B".
            return source.ForceGetValue().Append(append, separator).ToMaybe();
        }

        /// <summary>
        /// Builds a new note and leaves this instance unchanged.
        /// </summary>
        private Note Append(string append, string separator) => new($"{Valore}{separator}{append}");
    }
}
