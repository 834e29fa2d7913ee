namespace PACRunMode
{
    partial class Form1
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.RadioButton opt_Default;
        private System.Windows.Forms.RadioButton opt_Mode1;
        private System.Windows.Forms.Button btn_Set;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.opt_Default = new System.Windows.Forms.RadioButton();
            this.opt_Mode1 = new System.Windows.Forms.RadioButton();
            this.btn_Set = new System.Windows.Forms.Button();

            this.SuspendLayout();

            // opt_Default
            this.opt_Default.Location = new System.Drawing.Point(66, 37);
            this.opt_Default.Name = "opt_Default";
            this.opt_Default.Size = new System.Drawing.Size(90, 30);
            this.opt_Default.TabIndex = 0;
            this.opt_Default.Text = "Default";
            
            // opt_Mode1
            this.opt_Mode1.Location = new System.Drawing.Point(66, 73);
            this.opt_Mode1.Name = "opt_Mode1";
            this.opt_Mode1.Size = new System.Drawing.Size(131, 30);
            this.opt_Mode1.TabIndex = 1;
            this.opt_Mode1.Text = "Mode1 (Second)";

            // btn_Set
            this.btn_Set.Location = new System.Drawing.Point(80, 119);
            this.btn_Set.Name = "btn_Set";
            this.btn_Set.Size = new System.Drawing.Size(105, 31);
            this.btn_Set.TabIndex = 2;
            this.btn_Set.Text = "Set";
            this.btn_Set.Click += new System.EventHandler(this.btn_Set_Click);

            // Form1
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(267, 183);
            this.Controls.Add(this.btn_Set);
            this.Controls.Add(this.opt_Mode1);
            this.Controls.Add(this.opt_Default);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "InduSoft_RunMode (v1.01)";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
