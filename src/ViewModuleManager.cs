/*
 * Registers view modules by name, subscribing each to the shared EventSystem. The first OpenView
 * of a name creates its object under the UI root and caches it, and later opens reactivate it.
 * OnOpen runs on every open. SetUIRoot must come first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the views by name; a view's objects are made on its first OpenView, under the UI root.
/// </summary>
public class ViewModuleManager
{
    private GameObject m_uiRoot;
    private Dictionary<string, ViewModule> m_viewModules = new Dictionary<string, ViewModule>();
    private Dictionary<string, GameObject> m_viewObjects = new Dictionary<string, GameObject>();

    public void SetUIRoot(GameObject uiRoot)
    {
        m_uiRoot = uiRoot;
    }

    public void RegisterViewModule(ViewModule viewModule, ViewLayer layer, MutexType mutexType)
    {
        m_viewModules[viewModule.GetName()] = viewModule;
        viewModule.SubscribeEvents(Singleton<EventSystem>.GetSingleton());
    }

    public void OpenView(string name)
    {
        ViewModule viewModule = m_viewModules[name];
        GameObject view;
        if (!m_viewObjects.TryGetValue(name, out view))
        {
            view = viewModule.OnCreate();
            view.transform.parent = m_uiRoot.transform;
            m_viewObjects[name] = view;
        }
        view.SetActive(true);
        viewModule.OnOpen();
    }

    public void CloseView(string name)
    {
        GameObject view;
        // Only an active view is hidden and told OnClose, so closing an unopened or already closed
        // view does nothing.
        if (m_viewObjects.TryGetValue(name, out view) && view.activeSelf)
        {
            view.SetActive(false);
            m_viewModules[name].OnClose();
        }
    }
}
