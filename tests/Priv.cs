using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Reaches the private fields and handlers of the forms, as their own events do.</summary>
    static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static FieldInfo Field(Type t, string name) =>
            AllFields(t).FirstOrDefault(f => f.Name == name) ?? throw new MissingFieldException(name);

        public static T Get<T>(object o, string name) => (T)Field(o.GetType(), name).GetValue(o);

        public static object Call(object o, string name, params object[] args)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(m.IsStatic ? null : o, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Raises a handler of the form that takes (sender, EventArgs).</summary>
        public static void Raise(object o, string handler) => Call(o, handler, o, EventArgs.Empty);

        /// <summary>Types text into a box and runs its Validating handler, as leaving the box does; true when accepted.</summary>
        public static bool Enter(object form, string box, string text)
        {
            var b = Get<TextBox>(form, box);
            b.Text = text;
            var e = new System.ComponentModel.CancelEventArgs();
            Call(form, box + "_Validating", b, e);
            return !e.Cancel;
        }

        public static int Count(Bitmap bmp, Func<Color, bool> which)
        {
            int n = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (which(bmp.GetPixel(x, y))) n++;
            return n;
        }

        /// <summary>Shows a form as Application.Run would and stops its timers, so that a test drives the ticks.</summary>
        public static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            foreach (var f in AllFields(form.GetType()).Where(f => f.FieldType == typeof(Timer)))
                ((Timer)f.GetValue(form))?.Stop();
            return form;
        }

        /// <summary>True once a pen, brush or image is disposed: GDI+ then refuses to copy it.</summary>
        public static bool Disposed(object gdi)
        {
            try { ((ICloneable)gdi).Clone(); return false; }
            catch (ArgumentException) { return true; }
        }

        /// <summary>The pens, brushes and images that the form's own classes hold.</summary>
        public static object[] Gdi(Form f) =>
            AllFields(f.GetType()).Where(x => x.DeclaringType.Assembly != typeof(Form).Assembly)
                .Select(x => x.GetValue(f)).SelectMany(v => v is Pen[] a ? a : new[] { v })
                .Where(v => v is Pen || v is Brush || v is Image).ToArray();

        static System.Collections.Generic.IEnumerable<FieldInfo> AllFields(Type t)
        {
            for (; t != null; t = t.BaseType)
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly)) yield return f;
        }
    }
}
