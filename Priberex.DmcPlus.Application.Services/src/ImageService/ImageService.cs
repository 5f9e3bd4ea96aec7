/*
 * Stores and retrieves JPEG images on disk under a base folder taken from the
 * FileService:StoragePath setting, and exchanges them with callers as data-URI strings. Each saved
 * image gets a new GUID as its file name and sits in a subfolder named after the GUID's first two
 * characters, so a read or a delete rebuilds the same path from the id. PersistiImmagineSuStorage
 * saves data URIs and returns the id, and the string overload of LeggiImmagineBase64DaStorage
 * turns such an id back into a data URI. Any other string passes through both unchanged.
 */
using Microsoft.Extensions.Configuration;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.Processing;

namespace Priberex.DmcPlus.Application.Services.ImageService
{
    public class ImageService : IImageService
    {
        private readonly IConfiguration configuration;

        public ImageService(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        /// <summary>
        /// Returns an empty string, rather than throwing, when the base folder, the two-character
        /// subfolder or the file is missing. For an id beginning with "3f", the file is read from
        /// &lt;base&gt;/3f/&lt;guid&gt;.jpg.
        /// </summary>
        public string LeggiImmagineBase64DaStorage(Guid guidFile)
        {
            var result = string.Empty;
            string filename = guidFile.ToString();

            var basedir = GetBaseDir();

            if (Directory.Exists(basedir))
            {
                var folder = Path.Combine(basedir, filename.Substring(0, 2));

                if (Directory.Exists(folder))
                {
                    var filepath = Path.Combine(folder, filename + ".jpg");

                    if (File.Exists(filepath))
                    {
                        var databytes = File.ReadAllBytes(filepath);

                        // The prefix always says image/jpeg, which matches the .jpg extension
                        // every saved file gets.
                        result = "data:image/jpeg;base64," + Convert.ToBase64String(databytes);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the file existed and was deleted. A missing folder or file gives
        /// false.
        /// </summary>
        public bool RimuoviImmagineBase64DaStorage(Guid guidFile)
        {
            var result = false;
            string filename = guidFile.ToString();

            var basedir = GetBaseDir();

            if (Directory.Exists(basedir))
            {
                var folder = Path.Combine(basedir, filename.Substring(0, 2));

                if (Directory.Exists(folder))
                {
                    var filepath = Path.Combine(folder, filename + ".jpg");
                    if (File.Exists(filepath))
                    {
                        File.Delete(filepath);
                        result = true;
                    }                        
                }
            }

            return result;
        }

        /// <summary>
        /// Null, empty or whitespace input and strings not starting with "data:" come back as
        /// given, so a stored id can be passed in again without being saved twice.
        /// </summary>
        public string PersistiImmagineSuStorage(string datiImmagine)
        {
            string datisalvati = datiImmagine;
            if (!string.IsNullOrWhiteSpace(datiImmagine))
            {
                //se la stringa inizia con i dati base64 allora deve essere salvato su stream e 
                // restituito l'identificativo
                if (datiImmagine.StartsWith("data:"))
                {
                    datisalvati = SalvaImmagine(datiImmagine);
                }
            }
            return datisalvati;
        }

        /// <summary>
        /// Creates the base and group folders on demand, so the first save works on empty storage.
        /// Returns the bare GUID string, without folder or extension.
        /// </summary>
        private string SalvaImmagine(string data)
        {
            string filename = Guid.NewGuid().ToString();

            var basedir = GetBaseDir();

            //creo la cartella base se non esiste
            if (!Directory.Exists(basedir))
            {
                Directory.CreateDirectory(basedir);
            }

            //creo la cartella di gruppo
            var folder = Path.Combine(basedir, filename.Substring(0, 2));
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            var filepath = Path.Combine(folder, filename + ".jpg");

            // Skips past the 7 characters of "base64," so that only the encoded payload is
            // decoded.
            var imagebase64 = data.Substring(data.IndexOf("base64,") + 7);

            var filebytes = Convert.FromBase64String(imagebase64);

            //compressione immagine
            if (Image.Identify(filebytes, out var format) is { } imageInfo)
            {
                int newWidth, newHeight;

                using (var image = Image.Load(filebytes))
                {
                    newWidth = image.Width;
                    newHeight = image.Height;
                    //la dimensione massima di larghezza o altezza (1440)
                    int newSize = 1440;

                    //se la larghezza o l'altezza supera la dimensione limite, ridimensiono l'immagine
                    if (newWidth > newSize || newHeight > newSize)
                    {
                        //se la larghezza è superiore all'altezza, imposto la dimensione massima per la larghezza
                        if (newWidth > newHeight)
                        {
                            newHeight = (newSize * newHeight / newWidth);
                            newWidth = newSize;
                        }
                        else
                        {
                            newWidth = (newSize * newWidth / newHeight);
                            newHeight = newSize;
                        }

                        //effettuo il resize dell'immagine
                        image.Mutate(x => x.Resize(newWidth, newHeight));
                    }

                    //salvo l'immagine
                    image.SaveAsJpeg(filepath);
                }
            }
            else
            {
                using (var stream = new FileStream(filepath, FileMode.Create))
                {
                    stream.Write(filebytes, 0, filebytes.Length);
                    stream.Flush();
                }
            }            

            return filename;
        }

        /// <summary>
        /// Only strings that parse as a GUID are looked up. If that file is missing, the result is
        /// the empty string from the Guid overload, not the input.
        /// </summary>
        public string LeggiImmagineBase64DaStorage(string idImmagine)
        {
            string datisalvati = idImmagine;
            if (!string.IsNullOrWhiteSpace(idImmagine))
            {
                //se la stringa NON inizia con i dati base64 allora deve essere letta dal file sul disco
                if (!idImmagine.StartsWith("data:"))
                {
                    Guid fileGuid;
                    if (Guid.TryParse(idImmagine, out fileGuid))
                    {
                        datisalvati = LeggiImmagineBase64DaStorage(fileGuid);
                    }
                }
            }

            return datisalvati;
        }

        /// <summary>
        /// When the application base directory contains "\bin", everything from there on is cut, so
        /// C:\app\bin\Debug\ gives C:\app. The configured StoragePath is then combined with it, and
        /// Path.Combine returns an absolute StoragePath unchanged.
        /// </summary>
        private string GetBaseDir()
        {
            var basepath = AppDomain.CurrentDomain.BaseDirectory;

            if (AppDomain.CurrentDomain.BaseDirectory.IndexOf("\\bin") >= 0)
            {
                basepath = AppDomain.CurrentDomain.BaseDirectory.Substring(0, AppDomain.CurrentDomain.BaseDirectory.IndexOf("\\bin"));
            }

            return Path.Combine(basepath, configuration["FileService:StoragePath"]);
        }
    }
}
