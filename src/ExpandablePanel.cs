/*
 * A panel that collapses to the height of its top-docked toggle button and expands back to a
 * remembered height. The expanded height is captured when the control is created, or tracked
 * through resizes while in the designer. ApplyExpansionState sets both the height and the arrow on
 * the button text from isExpanded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MDMS;

public class ExpandablePanel : Panel
{
    private Button toggleButton;
    /// <summary>
    /// The height to restore when expanded. It is zero until OnCreateControl or ExpandedHeight sets
    /// it.
    /// </summary>
    private int expandedHeight;
    private bool isExpanded = true;
    private string buttonText = "";

    public ExpandablePanel()
    {
        this.BorderStyle = BorderStyle.FixedSingle;

        toggleButton = new Button
        {
            Text = buttonText,
            Dock = DockStyle.Top,
            Height = 25,
            FlatStyle = FlatStyle.Flat
        };
        toggleButton.Click += ToggleButton_Click;
        this.Controls.Add(toggleButton);
        // Keeps the panel from shrinking below the button, so collapsing never hides the button.
        this.MinimumSize = new Size(0, toggleButton.Height);
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // A stored height of zero, or one exactly equal to the button height, means no real
        // expanded height was recorded, so the current size is taken. For example, a panel laid
        // out at 200 pixels keeps 200.
        if (expandedHeight == 0 || expandedHeight == toggleButton.Height)
        {
            expandedHeight = Height;
        }
        ApplyExpansionState();
    }

    private void ToggleButton_Click(object sender, EventArgs e)
    {
        IsExpanded = !isExpanded;
    }

    private void ApplyExpansionState()
    {
        Height = isExpanded ? expandedHeight : toggleButton.Height;
        toggleButton.Text = buttonText + (isExpanded ? "▼" : "►");
    }

    [Category("Appearance")]
    [Description("The text displayed in the toggle button.")]
    public string ButtonText
    {
        get => buttonText;
        set
        {
            buttonText = value;
            if (toggleButton != null)
            {
                toggleButton.Text = buttonText;
            }
        }
    }

    [Category("Behavior")]
    [Description("Determines whether the panel is expanded.")]
    public bool IsExpanded
    {
        get => isExpanded;
        set
        {
            isExpanded = value;
            ApplyExpansionState();
        }
    }

    [Browsable(false)]
    public int ExpandedHeight
    {
        get => expandedHeight;
        set 
        {
            // Values at or below the button height are ignored, so the collapsed height can never
            // become the expanded one.
            if (value > toggleButton.Height)
            {
                expandedHeight = value;
            }
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        if (DesignMode && isExpanded)
        {
            expandedHeight = this.Height;
        }
    }
}
