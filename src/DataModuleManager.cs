/*
 * Keeps data modules under the name each reports and subscribes each one to the shared EventSystem
 * as it is registered.
 */
using System.Collections.Generic;

public class DataModuleManager
{
    private Dictionary<string, DataModule> m_dataModules = new Dictionary<string, DataModule>();

    public void RegisterDataModule(DataModule dataModule)
    {
        // A second module with the same name replaces the first in lookups, but the first stays
        // subscribed to its events.
        m_dataModules[dataModule.GetName()] = dataModule;
        dataModule.SubscribeEvents(Singleton<EventSystem>.GetSingleton());
    }

    public T GetDataModule<T>(string name) where T : class, DataModule
    {
        // A missing name throws KeyNotFoundException; a module stored under the name but of
        // another type gives null through `as`.
        return m_dataModules[name] as T;
    }
}
