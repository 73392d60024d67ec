/*
 * Row type linking a progress level to a material entry. readImpl reads ID, level and
 * materialsdataid as three ints in that order, matching the file's columns. createBean and
 * GetFilename give a new instance and the file name.
 */
using System.Xml.Serialization;

namespace LocalModels.Bean
{
    public class Rangecolors_data : LocalBean
    {
        public Rangecolors_data()
        {

        }

        public static readonly string data_file = "Rangecolors_data";	//表名
        
        public int ID { get; set; }	//主键
        public int level { get; set; }	//进度index
        public int materialsdataid { get; set; }	//对应地图材质表主键(Rangecolors_materialsdata)

        protected override bool readImpl()
        {
            ID = readInt();
            level = readInt();
            materialsdataid = readInt();

            return true;
        }

        public override LocalBean createBean()
        {
            return new Rangecolors_data();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
