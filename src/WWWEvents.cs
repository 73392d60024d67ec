/*
 * Callback types for WWW downloads, for per-path progress, single completion and batch completion.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void ProgressEvents(string path, WWW www, float progress);

public delegate void WWWEvent(string path, WWW www);

public delegate void WWWEvents(Dictionary<string, WWW> wwws);
