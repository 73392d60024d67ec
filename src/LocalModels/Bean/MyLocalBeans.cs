/*
 * Three row types read from local data files named by data_file. Each readImpl pulls fields in a
 * fixed sequence through the base-class readers, so that sequence must match the file's record
 * layout. createBean returns a fresh empty instance of the same type, and GetFilename returns
 * data_file.
 */
namespace LocalModels.Bean
{
    public class Song_tones : LocalBean
    {
        public static readonly string data_file = "Song_tones";

        public Song_tones()
        {
        }

        public int id { get; set; }
        public string name { get; set; }
        public string path { get; set; }

        /// <summary>
        /// Reads id, then name, then path; reordering these lines shifts every later field.
        /// </summary>
        protected override bool readImpl()
        {
            id = readInt();
            name = readLocalString();
            path = readLocalString();
            return true;
        }

        public override LocalBean createBean()
        {
            return new Song_tones();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
namespace LocalModels.Bean
{
    public class Tracklink_config : LocalBean
    {
        public static readonly string data_file = "Tracklink_config";

        public Tracklink_config()
        {
        }

        public int ID { get; set; }
        public float HorizontalSpeed { get; set; }
        public int GameId { get; set; }

        /// <summary>
        /// Reads ID, HorizontalSpeed, GameId in that order; GameDataModule fetches the row with ID
        /// 1 and uses its GameId to bound waves in guide mode.
        /// </summary>
        protected override bool readImpl()
        {
            ID = readInt();
            HorizontalSpeed = readFloat();
            GameId = readInt();
            return true;
        }

        public override LocalBean createBean()
        {
            return new Tracklink_config();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
namespace LocalModels.Bean
{
    public class Tracklink_wave : LocalBean
    {
        public static readonly string data_file = "Tracklink_wave";

        public Tracklink_wave()
        {
        }

        public int ID { get; set; }
        public int Level { get; set; }
        public int color { get; set; }
        public float speed { get; set; }
        /// <summary>
        /// Comma-separated integers such as "3,5,8", parsed by GameDataModule.getRandomGroupId.
        /// </summary>
        public string obstacleRandomGroup { get; set; }
        public int obstacleGroupNum { get; set; }
        public int obstacleType { get; set; }

        /// <summary>
        /// Seven fields read in declaration order; both the float speed and the string sit between
        /// ints, so the file layout must match exactly.
        /// </summary>
        protected override bool readImpl()
        {
            ID = readInt();
            Level = readInt();
            color = readInt();
            speed = readFloat();
            obstacleRandomGroup = readLocalString();
            obstacleGroupNum = readInt();
            obstacleType = readInt();
            return true;
        }

        public override LocalBean createBean()
        {
            return new Tracklink_wave();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
