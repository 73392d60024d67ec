/*
 * Reads a table from Resources on first use and keeps its rows twice: in file order in a list and
 * by key in a dictionary. The first call to GetElementById or GetAllElement loads the file the
 * builder names, and later calls reuse both collections.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LocalModels
{
    /// <summary>
    /// A data table from Resources, loaded on first use: a header line, then one tab-separated row a line.
    /// </summary>
    public abstract class LocalModel<TBean, TKey> where TBean : LocalBean
    {
        private List<TBean> m_elements;
        private Dictionary<TKey, TBean> m_elementDic;

        protected abstract BeanBuilder GetBuilder();

        protected abstract TKey GetBeanKey(TBean bean);

        private void Load()
        {
            // The list doubles as the loaded flag, so the file is read at most once for each model
            // instance.
            if (m_elements != null)
            {
                return;
            }
            m_elements = new List<TBean>();
            m_elementDic = new Dictionary<TKey, TBean>();
            BeanBuilder builder = GetBuilder();
            // Lines are split on '\n' only, so a '\r' left by Windows line endings is removed
            // below.
            string[] lines = Resources.Load<TextAsset>(builder.GetFilename()).text.Split('\n');
            // Starting at 1 skips the header line.
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                // Blank lines are skipped, such as the empty piece after a trailing newline.
                if (line.Length == 0)
                {
                    continue;
                }
                TBean bean = (TBean)builder.createBean();
                bean.read(line.Split('\t'));
                m_elements.Add(bean);
                // For a duplicate key, the later row wins in the dictionary while both rows stay
                // in the list.
                m_elementDic[GetBeanKey(bean)] = bean;
            }
        }

        public TBean GetElementById(TKey id)
        {
            Load();
            TBean bean;
            // An unknown id leaves bean at default, which is null for these reference types.
            m_elementDic.TryGetValue(id, out bean);
            return bean;
        }

        public IList<TBean> GetAllElement()
        {
            Load();
            return m_elements;
        }
    }
}
