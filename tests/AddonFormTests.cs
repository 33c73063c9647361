using System.Linq;
using System.Windows.Forms;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.UI;
using Example;
using Xunit;

namespace Keystroke.GUID2Field.Tests
{
    public class AddonFormTests
    {
        // Each record kind takes its own branch in the form.
        public static readonly TheoryData<MainClass.MessageBoxChoices> Kinds = new TheoryData<MainClass.MessageBoxChoices>
        {
            MainClass.MessageBoxChoices.Contacts,
            MainClass.MessageBoxChoices.Companies,
            MainClass.MessageBoxChoices.Groups,
            MainClass.MessageBoxChoices.Opportunities,
        };

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own host, and a test
        /// that deletes a record or clears a lookup leaves the others untouched.
        /// </summary>
        private readonly ActApplication app = Program.CreateHost();

        private EntityManager Kind(MainClass.MessageBoxChoices kind)
        {
            // Any other value, NULL included, falls to Opportunities.
            switch (kind)
            {
                case MainClass.MessageBoxChoices.Contacts:
                    return app.ActFramework.Contacts;
                case MainClass.MessageBoxChoices.Companies:
                    return app.ActFramework.Companies;
                case MainClass.MessageBoxChoices.Groups:
                    return app.ActFramework.Groups;
                default:
                    return app.ActFramework.Opportunities;
            }
        }

        private MutableEntity[] Records(MainClass.MessageBoxChoices kind)
        {
            // GetRecords keeps the order in which records were added, and the lookup holds the
            // first two, so Ids can match expected values by position.
            return Kind(kind).GetRecords().Cast<MutableEntity>().ToArray();
        }

        // The saved value of the field "User 1" in each record of the kind.
        private object[] Values(MainClass.MessageBoxChoices kind)
        {
            // Single throws unless exactly one field has this name; CreateHost adds one, and no
            // test adds another.
            MutableEntityFieldDescriptor field = Kind(kind).GetMutableEntityFieldDescriptors().Single(descriptor => descriptor.DisplayName == "User 1");
            // An unsaved or refused write reads as null here, because GetValue gives only what
            // Update saved.
            return Records(kind).Select(record => field.GetValue(record)).ToArray();
        }

        private object[] Ids(MainClass.MessageBoxChoices kind, int count)
        {
            // The expected values are the ID text for the first count records and null for the
            // rest; for example, count 2 over three records gives { id0, id1, null }.
            // ToArray<object> makes the element types match what Values returns, so Assert.Equal
            // compares element by element.
            return Records(kind).Select((record, i) => i < count ? record.ID.ToString() : null).ToArray<object>();
        }

        private AddonForm Form(MainClass.MessageBoxChoices kind)
        {
            // AddonForm takes the application by ref, and a readonly field cannot be passed by ref
            // outside a constructor, so a local copy is passed.
            ActApplication application = app;
            return new AddonForm(ref application, kind);
        }

        // Chooses the field and clicks OK.
        private static void Fill(AddonForm form, string field)
        {
            // The field is chosen by its text, which must equal one of the combo box items.
            User.Field<ComboBox>(form, "comboBoxFields").SelectedItem = field;
            User.Field<Button>(form, "buttonOk").PerformClick();
        }

        // Whether the form is enabled and idle: OK shown, no progress display.
        private static bool Idle(AddonForm form)
        {
            return form.Enabled && User.Field<Button>(form, "buttonOk").Visible && !User.Field<ProgressBar>(form, "progressBar").Visible && !User.Field<Label>(form, "labelPercent").Visible;
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void TheFormListsTheWritableFieldsOfTheKindSorted(MainClass.MessageBoxChoices kind)
        {
            // A fourth writable field is added, so the expected list { "Kind", "Name", "User 1" }
            // shows that the form sorts the names and leaves out the read-only "Record Manager".
            Kind(kind).AddField("Kind", 50, false);
            string[] fields = null;
            string records = null;
            bool idle = false;
            new User().On<AddonForm>(form =>
            {
                fields = User.Field<ComboBox>(form, "comboBoxFields").Items.Cast<string>().ToArray();
                records = User.Field<RadioButton>(form, "RadioButtonAllRecords").Text;
                idle = Idle(form);
                form.Close();
            }).Run(() => Form(kind).ShowDialog());

            Assert.Equal(new[] { "Kind", "Name", "User 1" }, fields);
            // The option for all records names the kind, for example ending in "Contacts".
            Assert.EndsWith(kind.ToString(), records);
            Assert.True(idle);
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void YesFillsTheFieldOfEachRecordOfTheLookupWithItsId(MainClass.MessageBoxChoices kind)
        {
            // The form is kept in a local so the OK step can read its progress bar while the
            // dialog is still open, and so IsDisposed can be checked after ShowDialog returns.
            AddonForm addonForm = Form(kind);
            int progress = 0;
            int maximum = 0;
            User user = new User()
                .On<AddonForm>(form => Fill(form, "User 1"))
                .Answer("Yes")
                .Answer("OK", () =>
                {
                    progress = User.Field<ProgressBar>(addonForm, "progressBar").Value;
                    maximum = User.Field<ProgressBar>(addonForm, "progressBar").Maximum;
                });
            user.Run(() => addonForm.ShowDialog());

            // Only the two records of the lookup get their IDs; the third stays null.
            Assert.Equal(Ids(kind, 2), Values(kind));
            // The first message starts with the number of records to fill, here the lookup's 2.
            Assert.StartsWith("2", user.Messages[0]);
            // By the final OK the progress bar stands at its maximum, one step for each record of
            // the lookup.
            Assert.Equal(2, progress);
            Assert.Equal(2, maximum);
            // A form closed after ShowDialog is not disposed by WinForms on its own, so this
            // expects the form to dispose itself once the fill is done.
            Assert.True(addonForm.IsDisposed);
        }

        [Fact]
        public void NoAtThePromptChangesNothingAndLeavesTheFormUsable()
        {
            object[] afterNo = null;
            bool idle = false;
            new User()
                .On<AddonForm>(form => Fill(form, "User 1"))
                .Answer("No")
                .On<AddonForm>(form =>
                {
                    // This is read while the form is still open after No, before the second fill.
                    afterNo = Values(MainClass.MessageBoxChoices.Contacts);
                    idle = Idle(form);
                    Fill(form, "User 1");
                })
                .Answer("Yes")
                .Answer("OK")
                .Run(() => Form(MainClass.MessageBoxChoices.Contacts).ShowDialog());

            // new object[3] is three nulls, one for each record: No saved nothing.
            Assert.Equal(new object[3], afterNo);
            Assert.True(idle);
            Assert.Equal(Ids(MainClass.MessageBoxChoices.Contacts, 2), Values(MainClass.MessageBoxChoices.Contacts));
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void TheOtherOptionFillsEveryRecordOfTheKind(MainClass.MessageBoxChoices kind)
        {
            User user = new User()
                .On<AddonForm>(form =>
                {
                    // With this option the fill covers all three records of the kind, not only the
                    // two of the lookup.
                    User.Field<RadioButton>(form, "RadioButtonAllRecords").Checked = true;
                    Fill(form, "User 1");
                })
                .Answer("Yes")
                .Answer("OK");
            user.Run(() => Form(kind).ShowDialog());

            Assert.Equal(Ids(kind, 3), Values(kind));
            // The first message starts with 3, the number of records filled.
            Assert.StartsWith("3", user.Messages[0]);
        }

        [Fact]
        public void OkWithoutAFieldShowsAMessageAndChangesNothing()
        {
            User user = new User()
                .On<AddonForm>(form => User.Field<Button>(form, "buttonOk").PerformClick())
                .Answer("OK")
                .On<AddonForm>(form => form.Close());
            user.Run(() => Form(MainClass.MessageBoxChoices.Contacts).ShowDialog());

            // With no field chosen, only the one message appears, with no confirmation, and the
            // next step closes the form.
            Assert.Single(user.Messages);
            Assert.Equal(new object[3], Values(MainClass.MessageBoxChoices.Contacts));
        }

        [Fact]
        public void WithoutALookupTheFormShowsAMessageAndIsIdleAgain()
        {
            // A null lookup stands for a user who has none, as ApplicationState allows.
            app.ApplicationState.CurrentGroupList = null;
            bool idle = false;
            User user = new User()
                .On<AddonForm>(form => Fill(form, "User 1"))
                .Answer("OK")
                .On<AddonForm>(form =>
                {
                    idle = Idle(form);
                    form.Close();
                });
            user.Run(() => Form(MainClass.MessageBoxChoices.Groups).ShowDialog());

            Assert.Single(user.Messages);
            Assert.True(idle);
            Assert.Equal(new object[3], Values(MainClass.MessageBoxChoices.Groups));
        }

        [Fact]
        public void AWriteTheHostRefusesShowsTheErrorAndKeepsWhatWasSavedBefore()
        {
            MutableEntity[] records = Records(MainClass.MessageBoxChoices.Contacts);
            // The lookup still holds records[1], but after DeleteRecord its Update throws
            // InvalidOperationException with the record's ID.
            app.ActFramework.Contacts.DeleteRecord(records[1]);
            bool idle = false;
            User user = new User()
                .On<AddonForm>(form => Fill(form, "User 1"))
                .Answer("Yes")
                .Answer("OK")
                .On<AddonForm>(form =>
                {
                    idle = Idle(form);
                    form.Close();
                });
            user.Run(() => Form(MainClass.MessageBoxChoices.Contacts).ShowDialog());

            // Messages[0] is the Yes prompt, so the error text is the second message.
            Assert.Contains(records[1].ID.ToString(), user.Messages[1]);
            Assert.True(idle);
            // GetRecords no longer returns the deleted record, so two values remain: records[0]
            // keeps the ID it saved before the failure, and the third record, which is outside the
            // lookup, stays null.
            Assert.Equal(new object[] { records[0].ID.ToString(), null }, Values(MainClass.MessageBoxChoices.Contacts));
        }
    }
}
