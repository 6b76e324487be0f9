/*
 * Connects inspector-listed GameObjects and components to the Injector. Awake registers exporters:
 * whole GameObjects, and components named by type, each under a key. Start registers importers:
 * every component of a GameObject, or one member of a named component bound to a key. Unity runs
 * the Awake of every object loading together before any of their Start methods, so all exporters
 * in the loading scene exist before any importer is added. OnDestroy removes importers and
 * exporters again. When inited is true, Awake and Start do nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using yX.Core;
using yX.Injectors;

public class UnityInjector : MonoBehaviour
{
    /// <summary>
    /// Exports the component of type compType on go, keyed by goName.
    /// </summary>
    [Serializable]
    public class CompExporter
    {
        public string goName;

        public string compType;

        public GameObject go;
    }

    /// <summary>
    /// Imports into the member compMemberType of the compType component on go, from the exporter
    /// keyed by goName.
    /// </summary>
    [Serializable]
    public class CompImporter
    {
        public string goName;

        public string compType;

        public string compMemberType;

        public GameObject go;
    }

    [Serializable]
    public class GoExporter
    {
        public string goName;

        public GameObject go;
    }

    [Serializable]
    public class GoImporter
    {
        public string goName;

        public GameObject go;
    }

    public bool inited = false;

    public List<UnityInjector.GoExporter> goExporters;

	public List<UnityInjector.CompExporter> compExporters;

	public List<UnityInjector.GoImporter> goImporters;

	public List<UnityInjector.CompImporter> compImporters;

    public void Awake()
    {
        if (this.inited)
        {
            return;
        }
        for (int i = 0; i < this.goExporters.Count; i++)
        {
            UnityInjector.GoExporter goExporter = this.goExporters[i];
            if (goExporter.go != null)
            {
                ExportAttribute exportAttribute = new ExportAttribute();
                if (string.IsNullOrEmpty(goExporter.goName))
                {
                    // An empty key is replaced with the GameObject's name and written back into
                    // the serialized entry.
                    goExporter.goName = goExporter.go.name;
                }
                exportAttribute.Key = goExporter.goName;
                Injector.AddExporter(goExporter.go, exportAttribute);
            }
        }
        for (int j = 0; j < this.compExporters.Count; j++)
        {
            UnityInjector.CompExporter compExporter = this.compExporters[j];
            if (compExporter.go != null)
            {
                ExportAttribute exportAttribute = new ExportAttribute();
                if (string.IsNullOrEmpty(compExporter.goName))
                {
                    compExporter.goName = compExporter.go.name;
                }
                exportAttribute.Key = compExporter.goName;
                Injector.AddExporter(compExporter.go.GetComponentOrNew(compExporter.compType), exportAttribute);
            }
        }
    }

	private void OnDestroy()
	{
		for (int i = 0; i < this.goImporters.Count; i++)
		{
			UnityInjector.GoImporter goImporter = this.goImporters[i];
			if (goImporter.go != null)
			{
				// Every component is removed, including Transform, matching what Start added.
				UnityEngine.Component[] components = goImporter.go.GetComponents(typeof(UnityEngine.Component));
				for (int j = 0; j < components.Length; j++)
				{
					UnityEngine.Component component = components[j];
					Injector.Remove(component);
				}
			}
		}
		for (int k = 0; k < this.compImporters.Count; k++)
		{
			UnityInjector.CompImporter compImporter = this.compImporters[k];
			// Uses the same four-part filter as Start, so only entries that were registered are
			// removed.
			if (compImporter.go != null && !string.IsNullOrEmpty(compImporter.goName) && !string.IsNullOrEmpty(compImporter.compType) && !string.IsNullOrEmpty(compImporter.compMemberType))
			{
				UnityEngine.Component importingComponent = compImporter.go.GetComponentOrNew(compImporter.compType);
				Injector.RemoveImporter(importingComponent);
			}
		}
		for (int l = 0; l < this.goExporters.Count; l++)
		{
			UnityInjector.GoExporter goExporter = this.goExporters[l];
			if (goExporter.go != null)
			{
				Injector.RemoveExporter(goExporter.go);
			}
		}
		for (int m = 0; m < this.compExporters.Count; m++)
		{
			UnityInjector.CompExporter compExporter = this.compExporters[m];
			if (compExporter.go != null)
			{
				// Removal looks the component up by type name with plain GetComponent.
				UnityEngine.Component exportingComponent = compExporter.go.GetComponent(compExporter.compType);
				Injector.RemoveExporter(exportingComponent);
			}
		}
	}

	public void Start()
	{
		if (this.inited)
		{
			return;
		}
		for (int i = 0; i < this.goImporters.Count; i++)
		{
			UnityInjector.GoImporter goImporter = this.goImporters[i];
			if (goImporter.go != null)
			{
				// Every component on the object is handed to the Injector, including Transform.
				UnityEngine.Component[] components = goImporter.go.GetComponents(typeof(UnityEngine.Component));
				for (int j = 0; j < components.Length; j++)
				{
					UnityEngine.Component component = components[j];
					Injector.Add(component);
				}
			}
		}
		for (int k = 0; k < this.compImporters.Count; k++)
		{
			UnityInjector.CompImporter compImporter = this.compImporters[k];
			// goName is the key of the exporter to import from, and all three strings must be set
			// or the entry is skipped.
			if (compImporter.go != null && !string.IsNullOrEmpty(compImporter.goName) && !string.IsNullOrEmpty(compImporter.compType) && !string.IsNullOrEmpty(compImporter.compMemberType))
			{
				ImportAttribute importAttribute = new ImportAttribute();
				importAttribute.Key = compImporter.goName;
				UnityEngine.Component importingComponent = compImporter.go.GetComponentOrNew(compImporter.compType);
				// The first member with that name is used. If no member matches, indexing the
				// empty array throws and the rest of Start does not run.
				MemberInfo member = importingComponent.GetType().GetMember(compImporter.compMemberType)[0];
				Injector.AddImporter(importingComponent, member, importAttribute);
			}
		}
	}
}
