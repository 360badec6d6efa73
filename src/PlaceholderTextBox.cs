/*
 * A TextBox that shows placeholder text in a grey color while it is empty and unfocused. It clears
 * the placeholder on focus and restores it on focus loss when the text is blank or whitespace.
 * isLocked is raised around each programmatic change to Text, so listeners that check IsLocked can
 * ignore those changes. The class itself never reads the flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MDMS;

public class PlaceholderTextBox : TextBox
{
    private string placeholder = string.Empty;
    private Color placeholderColor = SystemColors.GrayText;
    private Color defaultTextColor = SystemColors.WindowText;
    /// <summary>
    /// True while Text holds the placeholder rather than user input. It starts as true.
    /// </summary>
    private bool isPlaceholderActive = true;
    private bool isLocked = false;

    [Category("Appearance")]
    [Description("The placeholder text displayed when the TextBox is empty.")]
    public string Placeholder
    {
        get => placeholder;
        set
        {
            placeholder = value;
            ShowPlaceholder();
        }
    }

    [Category("Appearance")]
    [Description("The color of the placeholder text.")]
    public Color PlaceholderColor
    {
        get => placeholderColor;
        set
        {
            placeholderColor = value;
            if (isPlaceholderActive)
            {
                ForeColor = placeholderColor;
            }
        }
    }

    [Category("Behavior")]
    [Description("Determines if the TextBox should trigger OnTextChanged.")]
    public bool IsLocked
    {
        get => isLocked;
        set => isLocked = value;
    }

    public PlaceholderTextBox()
    {
        GotFocus += RemovePlaceholder;
        LostFocus += ShowPlaceholder;
        ShowPlaceholder(); // Apply placeholder at runtime
    }

    private void RemovePlaceholder(object sender, EventArgs e)
    {
        isLocked = true;
        if (isPlaceholderActive)
        {
            isPlaceholderActive = false;
            // Clears only when the placeholder is showing, so user text is kept when the box is
            // focused again.
            Text = string.Empty;
            ForeColor = defaultTextColor;
        }
        isLocked = false;
    }

    public void ShowPlaceholder(object sender, EventArgs e)
    {
        ShowPlaceholder();
    }

    public void ShowPlaceholder()
    {
        isLocked = true;
        // Input that is only whitespace counts as empty and is replaced by the placeholder.
        if (string.IsNullOrWhiteSpace(Text))
        {
            isPlaceholderActive = true;
            Text = placeholder;
            ForeColor = placeholderColor;
        }
        else
        {
            isPlaceholderActive = false;
            ForeColor = defaultTextColor;
        }
        isLocked = false;
    }
}
