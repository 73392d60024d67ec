/*
 * Gives access to local data tables in three layers. LocalModelManager creates each table wrapper
 * on first request and returns that same object afterwards. Each wrapper in LocalModels.Model owns
 * one implementation object built with it and forwards id lookups and full listings to it. Each
 * implementation in LocalModels.ModelImpl derives from LocalModel, returns an empty bean as its
 * builder and names the bean property used as the row key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace LocalModels
{
	/// <summary>
	/// Reached through Singleton&lt;LocalModelManager&gt; in GameDataModule; keeps one field per
	/// table, null until that table's getter first runs.
	/// </summary>
	public class LocalModelManager
	{
		private LocalModels.Model.Tracklink_waveModel Tracklink_waveModelInstance;
		private LocalModels.Model.Rangecolors_dataModel Rangecolors_dataModelInstance;
		private LocalModels.Model.Rangecolors_materialsdataModel Rangecolors_materialsdataModelInstance;
		private LocalModels.Model.Song_tonesModel Song_tonesModelInstance;
		private LocalModels.Model.Song_songsModel Song_songsModelInstance;
		private LocalModels.Model.Language_ComparisonTableModel Language_ComparisonTableModelInstance;
		private LocalModels.Model.Tracklink_configModel Tracklink_configModelInstance;

		public LocalModelManager()
		{

		}


		/// <summary>
		/// First call constructs the wrapper, and with it its implementation; later calls return
		/// the cached object.
		/// </summary>
		public LocalModels.Model.Tracklink_waveModel GetTracklink_waveModelInstance()
		{
			if (Tracklink_waveModelInstance==null) {
				Tracklink_waveModelInstance=new Model.Tracklink_waveModel();
			}

			return Tracklink_waveModelInstance;
		}

		/// <summary>
		/// Same lazy pattern for every table below: check the field, create once, return it.
		/// </summary>
		public LocalModels.Model.Rangecolors_dataModel GetRangecolors_dataModelInstance()
		{
			if (Rangecolors_dataModelInstance==null) {
				Rangecolors_dataModelInstance=new Model.Rangecolors_dataModel();
			}

			return Rangecolors_dataModelInstance;
		}

		public LocalModels.Model.Rangecolors_materialsdataModel GetRangecolors_materialsdataModelInstance()
		{
			if (Rangecolors_materialsdataModelInstance==null) {
				Rangecolors_materialsdataModelInstance=new Model.Rangecolors_materialsdataModel();
			}

			return Rangecolors_materialsdataModelInstance;
		}

		public LocalModels.Model.Song_tonesModel GetSong_tonesModelInstance()
		{
			if (Song_tonesModelInstance==null) {
				Song_tonesModelInstance=new Model.Song_tonesModel();
			}

			return Song_tonesModelInstance;
		}

		public LocalModels.Model.Song_songsModel GetSong_songsModelInstance()
		{
			if (Song_songsModelInstance==null) {
				Song_songsModelInstance=new Model.Song_songsModel();
			}

			return Song_songsModelInstance;
		}

		public LocalModels.Model.Language_ComparisonTableModel GetLanguage_ComparisonTableModelInstance()
		{
			if (Language_ComparisonTableModelInstance==null) {
				Language_ComparisonTableModelInstance=new Model.Language_ComparisonTableModel();
			}

			return Language_ComparisonTableModelInstance;
		}

		/// <summary>
		/// GameDataModule calls this for the config row with ID 1.
		/// </summary>
		public LocalModels.Model.Tracklink_configModel GetTracklink_configModelInstance()
		{
			if (Tracklink_configModelInstance==null) {
				Tracklink_configModelInstance=new Model.Tracklink_configModel();
			}

			return Tracklink_configModelInstance;
		}

	}
}

 
namespace LocalModels.Model{

	/// <summary>
	/// Forwards to a Language_ComparisonTableModelImpl; GetAllElements maps onto the
	/// implementation's GetAllElement.
	/// </summary>
	public class Language_ComparisonTableModel
	{
		/// <summary>
		/// Created together with the wrapper, so a wrapper from LocalModelManager always has an
		/// implementation.
		/// </summary>
		private LocalModels.ModelImpl.Language_ComparisonTableModelImpl modelImpl = new LocalModels.ModelImpl.Language_ComparisonTableModelImpl();
		
		public Language_ComparisonTableModel ()
		{
		}
		
		public LocalModels.Bean.Language_ComparisonTable GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Language_ComparisonTable> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.Model{

	/// <summary>
	/// Same forwarding shape as the other wrappers, over Rangecolors_data rows.
	/// </summary>
	public class Rangecolors_dataModel
	{
		private LocalModels.ModelImpl.Rangecolors_dataModelImpl modelImpl = new LocalModels.ModelImpl.Rangecolors_dataModelImpl();
		
		public Rangecolors_dataModel ()
		{
		}
		
		public LocalModels.Bean.Rangecolors_data GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Rangecolors_data> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.Model{

	/// <summary>
	/// Same forwarding shape, over Rangecolors_materialsdata rows.
	/// </summary>
	public class Rangecolors_materialsdataModel
	{
		private LocalModels.ModelImpl.Rangecolors_materialsdataModelImpl modelImpl = new LocalModels.ModelImpl.Rangecolors_materialsdataModelImpl();
		
		public Rangecolors_materialsdataModel ()
		{
		}
		
		public LocalModels.Bean.Rangecolors_materialsdata GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Rangecolors_materialsdata> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.Model{

	/// <summary>
	/// Same forwarding shape, over Song_songs rows.
	/// </summary>
	public class Song_songsModel
	{
		private LocalModels.ModelImpl.Song_songsModelImpl modelImpl = new LocalModels.ModelImpl.Song_songsModelImpl();
		
		public Song_songsModel ()
		{
		}
		
		public LocalModels.Bean.Song_songs GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Song_songs> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.Model{

	/// <summary>
	/// Same forwarding shape, over Song_tones rows.
	/// </summary>
	public class Song_tonesModel
	{
		private LocalModels.ModelImpl.Song_tonesModelImpl modelImpl = new LocalModels.ModelImpl.Song_tonesModelImpl();
		
		public Song_tonesModel ()
		{
		}
		
		public LocalModels.Bean.Song_tones GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Song_tones> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.Model{

	/// <summary>
	/// Same forwarding shape; GameDataModule reads the config row with ID 1 through it.
	/// </summary>
	public class Tracklink_configModel
	{
		private LocalModels.ModelImpl.Tracklink_configModelImpl modelImpl = new LocalModels.ModelImpl.Tracklink_configModelImpl();
		
		public Tracklink_configModel ()
		{
		}
		
		public LocalModels.Bean.Tracklink_config GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Tracklink_config> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.Model{

	/// <summary>
	/// GameDataModule both fetches wave rows by ID and counts all rows through this wrapper.
	/// </summary>
	public class Tracklink_waveModel
	{
		private LocalModels.ModelImpl.Tracklink_waveModelImpl modelImpl = new LocalModels.ModelImpl.Tracklink_waveModelImpl();
		
		public Tracklink_waveModel ()
		{
		}
		
		public LocalModels.Bean.Tracklink_wave GetElementById (int id)
		{
			return modelImpl.GetElementById (id);
		}
		
		public IList<LocalModels.Bean.Tracklink_wave> GetAllElements ()
		{
			return modelImpl.GetAllElement ();
		}
	}
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Rows keyed by the lowercase id property, unlike the ID-keyed tables.
    /// </summary>
    public class Language_ComparisonTableModelImpl : LocalModel<LocalModels.Bean.Language_ComparisonTable, int >
    {
        /// <summary>
        /// The returned empty bean acts as the builder for this table's rows.
        /// </summary>
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Language_ComparisonTable();
        }

        /// <summary>
        /// Chooses which bean property serves as the row key, matching LocalModel's int second type
        /// argument.
        /// </summary>
        protected override int GetBeanKey(LocalModels.Bean.Language_ComparisonTable bean)
        {
	        return bean.id;
        }	
    }
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Keyed by the ID property.
    /// </summary>
    public class Rangecolors_dataModelImpl : LocalModel<LocalModels.Bean.Rangecolors_data, int >
    {
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Rangecolors_data();
        }

        protected override int GetBeanKey(LocalModels.Bean.Rangecolors_data bean)
        {
	        return bean.ID;
        }	
    }
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Keyed by the ID property.
    /// </summary>
    public class Rangecolors_materialsdataModelImpl : LocalModel<LocalModels.Bean.Rangecolors_materialsdata, int >
    {
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Rangecolors_materialsdata();
        }

        protected override int GetBeanKey(LocalModels.Bean.Rangecolors_materialsdata bean)
        {
	        return bean.ID;
        }	
    }
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Keyed by the lowercase id property.
    /// </summary>
    public class Song_songsModelImpl : LocalModel<LocalModels.Bean.Song_songs, int >
    {
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Song_songs();
        }

        protected override int GetBeanKey(LocalModels.Bean.Song_songs bean)
        {
	        return bean.id;
        }	
    }
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Keyed by id, the first field Song_tones.readImpl reads.
    /// </summary>
    public class Song_tonesModelImpl : LocalModel<LocalModels.Bean.Song_tones, int >
    {
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Song_tones();
        }

        protected override int GetBeanKey(LocalModels.Bean.Song_tones bean)
        {
	        return bean.id;
        }	
    }
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Keyed by ID, so the row with ID 1 is the one GameDataModule requests.
    /// </summary>
    public class Tracklink_configModelImpl : LocalModel<LocalModels.Bean.Tracklink_config, int >
    {
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Tracklink_config();
        }

        protected override int GetBeanKey(LocalModels.Bean.Tracklink_config bean)
        {
	        return bean.ID;
        }	
    }
}
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// Keyed by ID, so getWaveById's lookups match wave rows by that value.
    /// </summary>
    public class Tracklink_waveModelImpl : LocalModel<LocalModels.Bean.Tracklink_wave, int >
    {
        protected override BeanBuilder GetBuilder()
        {
	        return new LocalModels.Bean.Tracklink_wave();
        }

        protected override int GetBeanKey(LocalModels.Bean.Tracklink_wave bean)
        {
	        return bean.ID;
        }	
    }
}
