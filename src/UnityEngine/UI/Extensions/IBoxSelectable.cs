/*
 * Contract for objects that box selection can mark: read/write selected and preSelected flags plus
 * a read-only transform, which a Component subclass satisfies through its inherited transform
 * property.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public interface IBoxSelectable
    {
        bool selected
        {
            get;
            set;
        }

        bool preSelected
        {
            get;
            set;
        }

        Transform transform
        {
            get;
        }
    }
}
