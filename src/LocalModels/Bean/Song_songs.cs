/*
 * Row type for the song table. readImpl reads id, songname and tones in column order, one int and
 * then two strings via readLocalString, and always reports success. createBean and GetFilename
 * supply a new row and the file name.
 */
using System.Xml.Serialization;

namespace LocalModels.Bean
{
    public class Song_songs : LocalBean
    {
        public Song_songs()
        {

        }

        public static readonly string data_file = "Song_songs";	//表名
        
        public int id { get; set; }	//id
        public string songname { get; set; }	//songname
        public string tones { get; set; }	//tones

        protected override bool readImpl()
        {
            id = readInt();
            songname = readLocalString();
            tones = readLocalString();

            return true;
        }

        public override LocalBean createBean()
        {
            return new Song_songs();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
