namespace GarroRen
{
    partial class NWFilterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWFilterForm));
            this.label_type = new System.Windows.Forms.Label();
            this.comboBox_type = new System.Windows.Forms.ComboBox();
            this.button_property = new System.Windows.Forms.Button();
            this.listView_names = new GarroRen.CheckedListViewEx();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label_type
            // 
            resources.ApplyResources(this.label_type, "label_type");
            this.label_type.Name = "label_type";
            // 
            // comboBox_type
            // 
            this.comboBox_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_type.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_type, "comboBox_type");
            this.comboBox_type.Name = "comboBox_type";
            this.comboBox_type.SelectedIndexChanged += new System.EventHandler(this.comboBox_type_SelectedIndexChanged);
            // 
            // button_property
            // 
            resources.ApplyResources(this.button_property, "button_property");
            this.button_property.Name = "button_property";
            this.button_property.UseVisualStyleBackColor = true;
            this.button_property.Click += new System.EventHandler(this.button_property_Click);
            // 
            // listView_names
            // 
            resources.ApplyResources(this.listView_names, "listView_names");
            this.listView_names.CheckBoxes = true;
            this.listView_names.FullRowSelect = true;
            this.listView_names.HideSelection = false;
            this.listView_names.Name = "listView_names";
            this.listView_names.UseCompatibleStateImageBehavior = false;
            this.listView_names.View = System.Windows.Forms.View.Details;
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // NWFilterForm
            // 
            this.AcceptButton = this.button_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.listView_names);
            this.Controls.Add(this.button_property);
            this.Controls.Add(this.comboBox_type);
            this.Controls.Add(this.label_type);
            this.MinimizeBox = false;
            this.Name = "NWFilterForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_type;
        private System.Windows.Forms.ComboBox comboBox_type;
        private System.Windows.Forms.Button button_property;
        private GarroRen.CheckedListViewEx listView_names;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
