using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Forms shown in parallel can hang Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Keystroke.GUID2Field.Tests
{
    // Works the plug-in's windows as a user would: a timer waits for each expected window in turn and acts on it.
    internal sealed class User
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();

        // The texts of the message boxes answered, in order.
        public readonly List<string> Messages = new List<string>();

        public User On<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form is T, form => act((T)form)));
            return this;
        }

        // Clicks the message box's button with that text, after noting the box's text and running look.
        public User Answer(string button, Action look = null)
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => Find<Button>(form, button) != null, form =>
            {
                Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                if (look != null)
                {
                    look();
                }
                Find<Button>(form, button).PerformClick();
            }));
            return this;
        }

        // Runs show, which opens a modal window, while the steps are taken; fails when a window is left waiting.
        public void Run(Action show)
        {
            Form last = null;
            bool timedOut = false;
            DateTime deadline = DateTime.Now.AddSeconds(20);
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible);
                    if (DateTime.Now > deadline && top != null)
                    {
                        // Past the deadline the windows are closed from the top down, one each tick.
                        timedOut = true;
                        top.Close();
                    }
                    else if (top != null && top != last && steps.Count > 0 && steps.Peek().Key(top))
                    {
                        last = top;
                        Action<Form> act = steps.Dequeue().Value;
                        top.BeginInvoke(new Action(() => act(top)));
                    }
                };
                timer.Start();
                show();
            }
            Assert.False(timedOut, "A window was left waiting.");
            Assert.Empty(steps);
        }

        // The control with that text on the form, or null.
        public static T Find<T>(Control parent, string text) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault(control => control.Text == text);
        }

        // A private field of the program's own, read as its code reads it.
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
