/*
 * Drives WinForms code through reflection: it reads and sets private fields, calls private methods
 * and the protected OnClick, and answers the modal dialogs the code opens. Answering runs the
 * action on the calling thread while a WinForms timer polls the open forms, and the Tick can fire
 * while a dialog blocks because a modal dialog pumps messages. Parallel test runs are turned off,
 * so the forms open at any moment belong to one test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evaporate.Tests
{
    /// <summary>
    /// Runs code that may show message boxes or dialogs: each is answered and closed, and its text kept.
    /// </summary>
    internal static class Ui
    {
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal) continue;
                    // msgbox_text is a non-public field looked up by name, and a form type without
                    // it is recorded by its caption instead.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    // Setting DialogResult on a modal form ends its ShowDialog with that value, so
                    // passing DialogResult.Yes answers a Yes/No box with Yes.
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static List<string> Answering(Action action) => Answering(DialogResult.OK, action);

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        /// <summary>Calls a method of the form: a handler gets the form as sender and empty arguments.</summary>
        public static void Call(object owner, string name)
        {
            MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            // Two parameters is taken as an event handler, which gets the form and
            // EventArgs.Empty; any other method is invoked with no arguments.
            method.Invoke(owner, method.GetParameters().Length == 2 ? new object[] { owner, EventArgs.Empty } : null);
        }

        /// <summary>Clicks a button or menu item wherever it is, as its own Click event.</summary>
        public static void Click(object owner, string name)
        {
            object item = owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            // OnClick is the protected raiser, so the item's subscribed Click handlers run as they
            // would on a real click.
            item.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
        }

        public static void Type(object owner, string box, string text) => Get<Control>(owner, box).Text = text;

        public static string Text(object owner, string box) => Get<Control>(owner, box).Text;

        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }
    }
}
