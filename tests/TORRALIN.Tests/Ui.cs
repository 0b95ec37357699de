using System;
using System.Reflection;
using System.Windows.Forms;

namespace TORRALIN.Tests
{
    /// <summary>What a user does to a control: find it by name, type, leave the box.</summary>
    static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Type(Control root, string box, string text)
        {
            Find<TextBox>(root, box).Text = text;
        }

        public static void Leave(Control c)
        {
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs a screen's command loop once now, as a tick of its USBCommand timer does.</summary>
        public static void Tick(Form f)
        {
            f.GetType().GetMethod("USBCommand_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
        }
    }
}
