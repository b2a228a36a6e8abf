// Stand-in for the engine's UI (UnityEngine.UI, UnityEngine.EventSystems): Text, Image, Button,
// Slider, Font, Sprite and the mesh-effect hook that src/Gradient.cs uses. There is no renderer:
// a Graphic's mesh is the quad over its rect, built on request with the object's mesh effects.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;

        /// <summary>The quad this graphic draws, after every mesh effect on its object.</summary>
        public List<UIVertex> BuildMesh()
        {
            Rect r = transform is RectTransform rect ? rect.rect : new Rect();
            var corners = new[] { new Vector3(r.xMin, r.yMin), new Vector3(r.xMin, r.yMax), new Vector3(r.xMax, r.yMax), new Vector3(r.xMax, r.yMin) };
            var stream = new List<UIVertex>();
            foreach (int corner in new[] { 0, 1, 2, 2, 3, 0 })
                stream.Add(new UIVertex { position = corners[corner], color = color });
            var helper = new VertexHelper();
            helper.AddUIVertexTriangleStream(stream);
            foreach (BaseMeshEffect effect in GetComponents<BaseMeshEffect>()) effect.ModifyMesh(helper);
            stream.Clear();
            helper.GetUIVertexStream(stream);
            return stream;
        }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The scene's click targets are called by the host; no listener is held here.</summary>
        public class ButtonClickedEvent
        {
            public void RemoveAllListeners() { }
        }
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public abstract class BaseMeshEffect : EventSystems.UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class VertexHelper
    {
        readonly List<UIVertex> stream = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> vertices) => vertices.AddRange(stream);
        public void Clear() => stream.Clear();
        public void AddUIVertexTriangleStream(List<UIVertex> vertices) => stream.AddRange(vertices);
    }
}
