using System.Globalization;

namespace LocalModels
{
    /// <summary>
    /// One row of a data table; readImpl takes the columns in order through readInt, readFloat and readLocalString.
    /// </summary>
    public abstract class LocalBean : BeanBuilder
    {
        private string[] m_columns;
        private int m_column;

        public bool read(string[] columns)
        {
            m_columns = columns;
            m_column = 0;
            return readImpl();
        }

        protected abstract bool readImpl();

        public abstract LocalBean createBean();

        public abstract string GetFilename();

        protected int readInt()
        {
            return int.Parse(m_columns[m_column++], CultureInfo.InvariantCulture);
        }

        protected float readFloat()
        {
            return float.Parse(m_columns[m_column++], CultureInfo.InvariantCulture);
        }

        protected string readLocalString()
        {
            return m_columns[m_column++];
        }
    }
}
