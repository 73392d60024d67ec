/*
 * Row type for the language comparison table. Each instance holds one record, read through the
 * LocalBean read helpers. readImpl reads the int id, then the note, then twelve language strings,
 * strictly in declaration order, so the read order must match the file's column order. createBean
 * supplies a fresh, empty instance and GetFilename names the data file.
 */
using System.Xml.Serialization;

namespace LocalModels.Bean
{
    public class Language_ComparisonTable : LocalBean
    {
        public Language_ComparisonTable()
        {

        }

        /// <summary>
        /// The value GetFilename returns, identifying which data file these rows come from.
        /// </summary>
        public static readonly string data_file = "Language_ComparisonTable";	//表名
        
        public int id { get; set; }	//id
        public string notes { get; set; }	//notes
        public string english { get; set; }	//english
        public string chinese { get; set; }	//chinese
        public string italian { get; set; }	//italian
        public string spanish { get; set; }	//spanish
        public string turkish { get; set; }	//turkish
        public string thai { get; set; }	//thai
        public string india { get; set; }	//india
        public string portuguese { get; set; }	//portuguese
        public string german { get; set; }	//german
        public string russian { get; set; }	//russian
        public string japanese { get; set; }	//japanese
        public string korean { get; set; }	//korean

        /// <summary>
        /// Reads are sequential, so inserting, removing or reordering one read shifts every later
        /// column into the wrong property. The method always returns true, so it reports no failure
        /// itself.
        /// </summary>
        protected override bool readImpl()
        {
            id = readInt();
            notes = readLocalString();
            english = readLocalString();
            chinese = readLocalString();
            italian = readLocalString();
            spanish = readLocalString();
            turkish = readLocalString();
            thai = readLocalString();
            india = readLocalString();
            portuguese = readLocalString();
            german = readLocalString();
            russian = readLocalString();
            japanese = readLocalString();
            korean = readLocalString();

            return true;
        }

        /// <summary>
        /// Returns a new, empty row of this type. The returned object carries none of this
        /// instance's values.
        /// </summary>
        public override LocalBean createBean()
        {
            return new Language_ComparisonTable();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
