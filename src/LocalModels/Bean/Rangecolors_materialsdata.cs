/*
 * Row type for material entries. readImpl reads an int ID followed by road, obstacle and
 * currentroad, each read with readLocalString in that fixed order. Any change here must mirror the
 * data file's column order. createBean returns a new row and GetFilename returns the file name.
 */
using System.Xml.Serialization;

namespace LocalModels.Bean
{
    public class Rangecolors_materialsdata : LocalBean
    {
        public Rangecolors_materialsdata()
        {

        }

        public static readonly string data_file = "Rangecolors_materialsdata";	//表名
        
        public int ID { get; set; }	//主键ID
        public string road { get; set; }	//road
        public string obstacle { get; set; }	//obstacle
        public string currentroad { get; set; }	//currentroad

        protected override bool readImpl()
        {
            ID = readInt();
            road = readLocalString();
            obstacle = readLocalString();
            currentroad = readLocalString();

            return true;
        }

        public override LocalBean createBean()
        {
            return new Rangecolors_materialsdata();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
