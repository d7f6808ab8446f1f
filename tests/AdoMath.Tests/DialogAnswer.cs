using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

// Windows Forms under Mono runs one message loop at a time: tests that open windows run one by one.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Answers the message boxes and dialogs that a job opens, as a user would (shared/DESIGN.md).
/// Create it before the call and dispose it after: a Windows Forms timer finds each modal form in
/// Application.OpenForms. A message box's text goes into Texts and its button Reply (else its first)
/// is pressed; a file dialog gets FileName typed in and its Open/Save button pressed; any other form
/// is handed to Edit, if set, and then its AcceptButton is pressed, or it is closed.
/// Example: using (var a = new DialogAnswer { FileName = path }) ribbon.buttonLoad.PerformClick();
/// </summary>
public sealed class DialogAnswer : IDisposable
{
    const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
    public readonly List<string> Texts = new List<string>();
    public string FileName;
    public DialogResult Reply = DialogResult.Yes;
    public Action<Form> Edit;
    readonly Timer timer = new Timer { Interval = 100 };

    public DialogAnswer()
    {
        timer.Tick += Tick;
        timer.Start();
    }

    void Tick(object sender, EventArgs e)
    {
        var forms = new List<Form>();
        foreach (Form f in Application.OpenForms) if (f.Visible && f.Modal) forms.Add(f);
        // Each answer runs after this tick returns: a button may open the next modal form, whose
        // message loop must find this timer free.
        foreach (Form f in forms) f.BeginInvoke((Action)(() => Answer(f)));
    }

    void Answer(Form f)
    {
        if (!f.Visible) return;
        FieldInfo text = f.GetType().GetField("msgbox_text", Hidden);
        object owner = f.GetType().GetField("owner", Hidden)?.GetValue(f);
        if (text != null)
        {
            Texts.Add((string)text.GetValue(f));
            var buttons = (Button[])f.GetType().GetField("buttons", Hidden).GetValue(f);
            Button press = Array.Find(buttons, b => b != null && b.DialogResult == Reply) ?? buttons[0];
            press.PerformClick();
        }
        else if (owner is FileDialog dialog)
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(dialog)).Text = FileName;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(dialog)).PerformClick();
        }
        else
        {
            Texts.Add(f.Text);
            Edit?.Invoke(f);
            if (f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.Close();
        }
    }

    public void Dispose()
    {
        timer.Stop();
        timer.Dispose();
    }
}
