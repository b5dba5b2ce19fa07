/*
 * Looks up components by the type name in targetTypeName under this object, once at Start and
 * again from the inspector menu, keeping one match in current and all matches in list.
 */
using UnityEngine;
using ExtensityMethodLibrary;
using System.Collections.Generic;

public class DemoScript1 : MonoBehaviour
{
    public bool includeInactive = false;
    public string targetTypeName;
    public Component current;
    public List<Component> list=new List<Component>();
    void Start()
    {
        this.GetComponentList();
    }

    [ContextMenu("GetComponentList")]
    public void GetComponentList()
    {

        // Both lookups are ExtensityMethodLibrary extensions that take a type name string, so a
        // misspelled name is not caught when the code is compiled.
        current = this.gameObject.GetComponentInChildren(targetTypeName, includeInactive);
        list = this.gameObject.GetComponentsInChildren(targetTypeName, includeInactive);
    }    

    void Update()
    {
    }
}
