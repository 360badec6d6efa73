/*
 * A panel that lists one checkbox per route from DatabaseHelper.QueryRoutes, under a Select All
 * box. The list is rebuilt each time ShowAndSetup runs. Checking Select All sets every box to its
 * state, and GetSelectedRoutes returns the checked routes whose labels parse as integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MDMS;

public class RouteSelectionPanel : Panel
{
    private readonly Panel pnlRouteBoxes = new();

    public RouteSelectionPanel()
    {

    }

    public void ShowAndSetup()
    {
        SetupRouteBoxes(DatabaseHelper.QueryRoutes());
        Show();
    }

    private void SetupRouteBoxes(List<string> routes)
    {
        pnlRouteBoxes.Name = "pnlRouteBoxes";
        pnlRouteBoxes.Dock = DockStyle.Fill;
        Controls.Add(pnlRouteBoxes);

        int height = 25;
        // The old boxes are disposed, which also takes them out of the panel.
        foreach (Control oldBox in pnlRouteBoxes.Controls.Cast<Control>().ToList())
            oldBox.Dispose();
        pnlRouteBoxes.Controls.Clear();

        // Select All sits at y 0, and each route box is placed 25 pixels below the previous one.
        // For example, the third route lands at 75.
        CheckBox cbAll = new()
        {
            Name = "cbRouteAll",
            Text = "Select All",
            Height = height,
            Width = pnlRouteBoxes.Width,
            Location = new(0, 0)
        };
        cbAll.CheckedChanged += CbRoute_CheckedChanged;
        pnlRouteBoxes.Controls.Add(cbAll);

        int yIndex = height;

        foreach (string route in routes)
        {
            CheckBox cb = new()
            {
                Name = "cbRoute" + route,
                Text = route,
                Height = height,
                Width = pnlRouteBoxes.Width,
                Location = new(0, yIndex)
            };
            yIndex += height;
            cb.CheckedChanged += CbRoute_CheckedChanged;

            pnlRouteBoxes.Controls.Add(cb);
        }
    }

    private void CbRoute_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is CheckBox cb && cb.Name.Equals("cbRouteAll"))
        {
            // The loop includes Select All itself. Because it already holds that state, setting it
            // again raises no further change event.
            foreach (CheckBox rcb in pnlRouteBoxes.Controls)
            {
                rcb.Checked = cb.Checked;
            }
        }
    }

    public List<int> GetSelectedRoutes()
    {
        List<int> routes = [];

        foreach (CheckBox cb in pnlRouteBoxes.Controls)
        {
            // The text "Select All" never parses as an integer, so that box is never returned.
            // Route names that are not numeric are skipped the same way.
            if (cb.Checked && int.TryParse(cb.Text, out int route))
            {
                routes.Add(route);
            }
        }
        return routes;
    }

    public bool ErrorIfEmpty()
    {
        if (GetSelectedRoutes().Count <= 0)
        {
            MessageBox.Show("Must have at least one route selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Returns true when nothing is selected, after showing the error.
            return true;
        }
        return false;
    }
}
