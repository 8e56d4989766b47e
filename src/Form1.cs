/*
 * A minimal freehand drawing window. Dragging with the left button on a white panel draws straight
 * segments between successive mouse positions, using one shared Pen and one Graphics taken from
 * the panel. A right-click menu changes the pen's colour, sets its width from fixed values or a
 * typed number, and clears the panel. Strokes are drawn straight to the screen and never stored,
 * so clearing only has to invalidate the panel. MouseDown sets the start point that MouseMove then
 * draws from and advances.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace Drawing
{
    public class Form1 : Form
    {
        public Graphics g;
        private Panel paintPanel;
        private ContextMenuStrip options;
        private ToolStripMenuItem couleurToolStripMenuItem;
        private ToolStripMenuItem noirToolStripMenuItem;
        private ToolStripMenuItem blancToolStripMenuItem;
        private ToolStripMenuItem rougeToolStripMenuItem;
        private ToolStripMenuItem roseToolStripMenuItem;
        private ToolStripMenuItem violetToolStripMenuItem;
        private ToolStripMenuItem bleuFoncéToolStripMenuItem;
        private ToolStripMenuItem bleuClairToolStripMenuItem;
        private ToolStripMenuItem turquoiseToolStripMenuItem;
        private ToolStripMenuItem vertFoncéToolStripMenuItem;
        private ToolStripMenuItem vertClairToolStripMenuItem;
        private ToolStripMenuItem jauneToolStripMenuItem;
        private ToolStripMenuItem orangeToolStripMenuItem;
        private ToolStripMenuItem épaisseurDuTraitToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem clearToolStripMenuItem;
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        private MouseEventArgs m = new MouseEventArgs(Control.MouseButtons, 1, 0, 0, 1);
        public Point current = new Point();
        public Point old = new Point();
        /// <summary>
        /// Shared by the drawing and menu handlers, so a colour or width change applies to the next
        /// segments only; lines already drawn keep their old look. Its starting width of 5 matches
        /// the "5 (Par défaut)" item.
        /// </summary>
        public Pen pen = new Pen(Color.Black, 5);
        private int firstMoveCount = 0;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
            // Every stroke goes through this one Graphics. The resize handler replaces it and
            // Dispose releases it.
            g = paintPanel.CreateGraphics();
            // Subscribed only after g exists. Docking resizes the panel during
            // InitializeComponent, and a handler attached earlier would call Dispose on a null g.
            paintPanel.Resize += new EventHandler(this.paintPanel_Resize);
        }
        private void paintPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button moves the anchor, so a right-click for the menu leaves it
            // alone. Without this, a new stroke would start with a line from where the previous
            // stroke ended.
            if (e.Button == MouseButtons.Left)
                old = e.Location;
        }

        private void paintPanel_Resize(object sender, EventArgs e)
        {
            // A Graphics keeps the size the panel had when it was made, so a grown panel needs a
            // new one for strokes to reach the area it gained.
            g.Dispose();
            g = paintPanel.CreateGraphics();
        }

        private void paintPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Runs only on the first left-button move of the form's life, because firstMoveCount
                // is never reset; every later stroke relies on MouseDown having set old.
                if (firstMoveCount == 0) //Permet d'éviter l'apparition d'un trait lorsque l'on "Left_mouse_down"
                {
                    old = e.Location;
                    firstMoveCount++;
                }
                current = e.Location;
                // Example: a press at (10,10) then a move to (15,12) draws (10,10)-(15,12). The
                // next line makes (15,12) the start of the following segment, so the segments join
                // into one continuous trace.
                g.DrawLine(pen, old, current);
                old = e.Location;
            }
        }

        /// <summary>
        /// Each colour item sets one fixed System.Drawing colour on the shared pen and touches
        /// nothing else.
        /// </summary>
        private void noirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Black;
        }

        private void blancToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.White;
        }

        private void rougeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Red;
        }

        private void roseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Pink;
        }

        private void violetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Violet;
        }

        private void bleuFoncéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.DarkBlue;
        }

        private void bleuClairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.LightBlue;
        }

        private void turquoiseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Turquoise;
        }

        private void vertFoncéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.DarkGreen;
        }

        private void vertClairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.LightGreen;
        }

        private void jauneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Yellow;
        }

        private void orangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pen.Color = Color.Orange;
        }

        /// <summary>
        /// Each width item sets the width named in its menu text, from 5 up to 50.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            pen.Width = 5;
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            pen.Width = 8;
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            pen.Width = 10;
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            pen.Width = 12;
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            pen.Width = 15;
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            pen.Width = 20;
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            pen.Width = 30;
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            pen.Width = 50;
        }

        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            int i;
            if (Int32.TryParse(toolStripTextBox1.Text, out i))
            {
                if(i < 5) { MessageBox.Show("L'épaisseur du trait ne peut descendre au-dessous de 5...", "", MessageBoxButtons.OK); }
                else
                {
                    pen.Width = i;
                    MessageBox.Show( "La valeur a bien été changée pour " + i, "Succès", MessageBoxButtons.OK );
                }
            }
            else
            {
                MessageBox.Show("Veuillez donner un nombre valide.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Since nothing repaints the strokes, invalidating lets the panel redraw only its
            // white background, which erases everything.
            paintPanel.Invalidate();
        }

        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers validation, so the width changes once per confirmed entry. Text
            // that is empty, non-numeric or outside the int range fails TryParse and shows the
            // warning.
            if(e.KeyCode == Keys.Return)
            {
                int i;
                if (Int32.TryParse(toolStripTextBox1.Text, out i))
                {
                    // Example: "3" or "-2" parses but is refused, so the width stays as it was.
                    // "12" sets the width to 12 and confirms.
                    if (i < 5) { MessageBox.Show("L'épaisseur du trait ne peut descendre au-dessous de 5...", "", MessageBoxButtons.OK); }
                    else
                    {
                        pen.Width = i;
                        MessageBox.Show("La valeur a bien été changée pour " + i, "Succès", MessageBoxButtons.OK);
                    }
                }
                else
                {
                    MessageBox.Show("Veuillez donner un nombre valide.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, which was created with it, so disposing it
            // releases the whole menu tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The Graphics and the pen are not held by components, so they are released here by
            // hand.
            if (disposing)
            {
                g.Dispose();
                pen.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel and the menu tree and wires each item to its handler. The panel docks
        /// to fill the form and shows the options menu on right-click, and layout stays suspended
        /// until every item is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.paintPanel = new Panel();
            this.options = new ContextMenuStrip(this.components);
            this.couleurToolStripMenuItem = new ToolStripMenuItem();
            this.noirToolStripMenuItem = new ToolStripMenuItem();
            this.blancToolStripMenuItem = new ToolStripMenuItem();
            this.rougeToolStripMenuItem = new ToolStripMenuItem();
            this.roseToolStripMenuItem = new ToolStripMenuItem();
            this.violetToolStripMenuItem = new ToolStripMenuItem();
            this.bleuFoncéToolStripMenuItem = new ToolStripMenuItem();
            this.bleuClairToolStripMenuItem = new ToolStripMenuItem();
            this.turquoiseToolStripMenuItem = new ToolStripMenuItem();
            this.vertFoncéToolStripMenuItem = new ToolStripMenuItem();
            this.vertClairToolStripMenuItem = new ToolStripMenuItem();
            this.jauneToolStripMenuItem = new ToolStripMenuItem();
            this.orangeToolStripMenuItem = new ToolStripMenuItem();
            this.épaisseurDuTraitToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripMenuItem();
            this.toolStripTextBox1 = new ToolStripTextBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            this.options.SuspendLayout();
            this.SuspendLayout();
            //
            // paintPanel
            //
            this.paintPanel.BackColor = Color.White;
            this.paintPanel.ContextMenuStrip = this.options;
            this.paintPanel.Cursor = Cursors.Cross;
            this.paintPanel.Dock = DockStyle.Fill;
            this.paintPanel.Location = new Point(0, 0);
            this.paintPanel.Name = "paintPanel";
            this.paintPanel.Size = new Size(284, 262);
            this.paintPanel.TabIndex = 0;
            this.paintPanel.MouseDown += new MouseEventHandler(this.paintPanel_MouseDown);
            this.paintPanel.MouseMove += new MouseEventHandler(this.paintPanel_MouseMove);
            //
            // options
            //
            this.options.Items.AddRange(new ToolStripItem[] {
                this.couleurToolStripMenuItem,
                this.épaisseurDuTraitToolStripMenuItem,
                this.toolStripSeparator1,
                this.clearToolStripMenuItem});
            this.options.Name = "options";
            this.options.Size = new Size(165, 98);
            //
            // couleurToolStripMenuItem
            //
            this.couleurToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.noirToolStripMenuItem,
                this.blancToolStripMenuItem,
                this.rougeToolStripMenuItem,
                this.roseToolStripMenuItem,
                this.violetToolStripMenuItem,
                this.bleuFoncéToolStripMenuItem,
                this.bleuClairToolStripMenuItem,
                this.turquoiseToolStripMenuItem,
                this.vertFoncéToolStripMenuItem,
                this.vertClairToolStripMenuItem,
                this.jauneToolStripMenuItem,
                this.orangeToolStripMenuItem});
            this.couleurToolStripMenuItem.Name = "couleurToolStripMenuItem";
            this.couleurToolStripMenuItem.Size = new Size(164, 22);
            this.couleurToolStripMenuItem.Text = "Couleur";
            //
            // noirToolStripMenuItem
            //
            this.noirToolStripMenuItem.Name = "noirToolStripMenuItem";
            this.noirToolStripMenuItem.Size = new Size(130, 22);
            this.noirToolStripMenuItem.Text = "Noir";
            this.noirToolStripMenuItem.Click += new EventHandler(this.noirToolStripMenuItem_Click);
            //
            // blancToolStripMenuItem
            //
            this.blancToolStripMenuItem.Name = "blancToolStripMenuItem";
            this.blancToolStripMenuItem.Size = new Size(130, 22);
            this.blancToolStripMenuItem.Text = "Blanc";
            this.blancToolStripMenuItem.Click += new EventHandler(this.blancToolStripMenuItem_Click);
            //
            // rougeToolStripMenuItem
            //
            this.rougeToolStripMenuItem.Name = "rougeToolStripMenuItem";
            this.rougeToolStripMenuItem.Size = new Size(130, 22);
            this.rougeToolStripMenuItem.Text = "Rouge";
            this.rougeToolStripMenuItem.Click += new EventHandler(this.rougeToolStripMenuItem_Click);
            //
            // roseToolStripMenuItem
            //
            this.roseToolStripMenuItem.Name = "roseToolStripMenuItem";
            this.roseToolStripMenuItem.Size = new Size(130, 22);
            this.roseToolStripMenuItem.Text = "Rose";
            this.roseToolStripMenuItem.Click += new EventHandler(this.roseToolStripMenuItem_Click);
            //
            // violetToolStripMenuItem
            //
            this.violetToolStripMenuItem.Name = "violetToolStripMenuItem";
            this.violetToolStripMenuItem.Size = new Size(130, 22);
            this.violetToolStripMenuItem.Text = "Violet";
            this.violetToolStripMenuItem.Click += new EventHandler(this.violetToolStripMenuItem_Click);
            //
            // bleuFoncéToolStripMenuItem
            //
            this.bleuFoncéToolStripMenuItem.Name = "bleuFoncéToolStripMenuItem";
            this.bleuFoncéToolStripMenuItem.Size = new Size(130, 22);
            this.bleuFoncéToolStripMenuItem.Text = "Bleu foncé";
            this.bleuFoncéToolStripMenuItem.Click += new EventHandler(this.bleuFoncéToolStripMenuItem_Click);
            //
            // bleuClairToolStripMenuItem
            //
            this.bleuClairToolStripMenuItem.Name = "bleuClairToolStripMenuItem";
            this.bleuClairToolStripMenuItem.Size = new Size(130, 22);
            this.bleuClairToolStripMenuItem.Text = "Bleu clair";
            this.bleuClairToolStripMenuItem.Click += new EventHandler(this.bleuClairToolStripMenuItem_Click);
            //
            // turquoiseToolStripMenuItem
            //
            this.turquoiseToolStripMenuItem.Name = "turquoiseToolStripMenuItem";
            this.turquoiseToolStripMenuItem.Size = new Size(130, 22);
            this.turquoiseToolStripMenuItem.Text = "Turquoise";
            this.turquoiseToolStripMenuItem.Click += new EventHandler(this.turquoiseToolStripMenuItem_Click);
            //
            // vertFoncéToolStripMenuItem
            //
            this.vertFoncéToolStripMenuItem.Name = "vertFoncéToolStripMenuItem";
            this.vertFoncéToolStripMenuItem.Size = new Size(130, 22);
            this.vertFoncéToolStripMenuItem.Text = "Vert foncé";
            this.vertFoncéToolStripMenuItem.Click += new EventHandler(this.vertFoncéToolStripMenuItem_Click);
            //
            // vertClairToolStripMenuItem
            //
            this.vertClairToolStripMenuItem.Name = "vertClairToolStripMenuItem";
            this.vertClairToolStripMenuItem.Size = new Size(130, 22);
            this.vertClairToolStripMenuItem.Text = "Vert clair";
            this.vertClairToolStripMenuItem.Click += new EventHandler(this.vertClairToolStripMenuItem_Click);
            //
            // jauneToolStripMenuItem
            //
            this.jauneToolStripMenuItem.Name = "jauneToolStripMenuItem";
            this.jauneToolStripMenuItem.Size = new Size(130, 22);
            this.jauneToolStripMenuItem.Text = "Jaune";
            this.jauneToolStripMenuItem.Click += new EventHandler(this.jauneToolStripMenuItem_Click);
            //
            // orangeToolStripMenuItem
            //
            this.orangeToolStripMenuItem.Name = "orangeToolStripMenuItem";
            this.orangeToolStripMenuItem.Size = new Size(130, 22);
            this.orangeToolStripMenuItem.Text = "Orange";
            this.orangeToolStripMenuItem.Click += new EventHandler(this.orangeToolStripMenuItem_Click);
            //
            // épaisseurDuTraitToolStripMenuItem
            //
            this.épaisseurDuTraitToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem2,
                this.toolStripMenuItem3,
                this.toolStripMenuItem4,
                this.toolStripMenuItem5,
                this.toolStripMenuItem6,
                this.toolStripMenuItem7,
                this.toolStripMenuItem8,
                this.toolStripMenuItem9,
                this.toolStripTextBox1});
            this.épaisseurDuTraitToolStripMenuItem.Name = "épaisseurDuTraitToolStripMenuItem";
            this.épaisseurDuTraitToolStripMenuItem.Size = new Size(164, 22);
            this.épaisseurDuTraitToolStripMenuItem.Text = "Épaisseur du trait";
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(160, 22);
            this.toolStripMenuItem2.Text = "5 (Par défaut)";
            this.toolStripMenuItem2.Click += new EventHandler(this.toolStripMenuItem2_Click);
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(160, 22);
            this.toolStripMenuItem3.Text = "8";
            this.toolStripMenuItem3.Click += new EventHandler(this.toolStripMenuItem3_Click);
            //
            // toolStripMenuItem4
            //
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(160, 22);
            this.toolStripMenuItem4.Text = "10";
            this.toolStripMenuItem4.Click += new EventHandler(this.toolStripMenuItem4_Click);
            //
            // toolStripMenuItem5
            //
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(160, 22);
            this.toolStripMenuItem5.Text = "12";
            this.toolStripMenuItem5.Click += new EventHandler(this.toolStripMenuItem5_Click);
            //
            // toolStripMenuItem6
            //
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new Size(160, 22);
            this.toolStripMenuItem6.Text = "15";
            this.toolStripMenuItem6.Click += new EventHandler(this.toolStripMenuItem6_Click);
            //
            // toolStripMenuItem7
            //
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new Size(160, 22);
            this.toolStripMenuItem7.Text = "20";
            this.toolStripMenuItem7.Click += new EventHandler(this.toolStripMenuItem7_Click);
            //
            // toolStripMenuItem8
            //
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new Size(160, 22);
            this.toolStripMenuItem8.Text = "30";
            this.toolStripMenuItem8.Click += new EventHandler(this.toolStripMenuItem8_Click);
            //
            // toolStripMenuItem9
            //
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new Size(160, 22);
            this.toolStripMenuItem9.Text = "50";
            this.toolStripMenuItem9.Click += new EventHandler(this.toolStripMenuItem9_Click);
            //
            // toolStripTextBox1
            //
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new Size(100, 23);
            this.toolStripTextBox1.KeyDown += new KeyEventHandler(this.toolStripTextBox1_KeyDown);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(161, 6);
            //
            // clearToolStripMenuItem
            //
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new Size(164, 22);
            this.clearToolStripMenuItem.Text = "Tout effacer";
            this.clearToolStripMenuItem.Click += new EventHandler(this.clearToolStripMenuItem_Click);
            //
            // Form1
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Controls.Add(this.paintPanel);
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Drawing";
            this.options.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
