using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of a scene load: what the scene file would wire into a script's fields.
/// </summary>
public static class Wiring
{
    /// <summary>
    /// Fills each unset public GameObject or component field of the behaviour with a new inactive
    /// child object named after the field (with that component), as a scene would; set fields stay.
    /// </summary>
    public static void Wire(MonoBehaviour behaviour)
    {
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent");
        foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            bool wanted = field.FieldType == typeof(GameObject) || (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract);
            if (!wanted || (Object)field.GetValue(behaviour) != null) continue;
            var child = new GameObject(field.Name);
            child.SetActive(false);
            child.transform.SetParent(behaviour.transform);
            if (field.FieldType == typeof(GameObject)) field.SetValue(behaviour, child);
            else if (field.FieldType == typeof(Transform)) field.SetValue(behaviour, child.transform);
            else field.SetValue(behaviour, add.MakeGenericMethod(field.FieldType).Invoke(child, null));
        }
    }

    /// <summary>The names of the behaviour's GameObject fields whose objects are active.</summary>
    public static string ActiveObjects(MonoBehaviour behaviour)
    {
        return string.Join(", ", behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(GameObject) && (GameObject)f.GetValue(behaviour) != null && ((GameObject)f.GetValue(behaviour)).activeSelf)
            .Select(f => f.Name));
    }
}
