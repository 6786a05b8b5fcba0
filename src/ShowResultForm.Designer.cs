namespace GarroRen
{
    internal partial class ShowResultForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowResultForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_hour = new System.Windows.Forms.RadioButton();
            this.radioButton_day = new System.Windows.Forms.RadioButton();
            this.radioButton_week = new System.Windows.Forms.RadioButton();
            this.radioButton_month = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_end = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_start = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_usage = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox_logend = new System.Windows.Forms.TextBox();
            this.textBox_logstart = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.comboBox_type = new System.Windows.Forms.ComboBox();
            this.comboBox_product = new NWFeatureComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_user = new System.Windows.Forms.TabPage();
            this.button_filter = new System.Windows.Forms.Button();
            this.checkBox_filter = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBox_logend2 = new System.Windows.Forms.TextBox();
            this.textBox_logstart2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBox_type2 = new System.Windows.Forms.ComboBox();
            this.comboBox_product2 = new NWFeatureComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox_resultType = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_end2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_start2 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage_borrow = new System.Windows.Forms.TabPage();
            this.textBox_server = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button_show = new System.Windows.Forms.Button();
            this.button_exit = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_usage.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage_user.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage_borrow.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButton_hour);
            this.groupBox1.Controls.Add(this.radioButton_day);
            this.groupBox1.Controls.Add(this.radioButton_week);
            this.groupBox1.Controls.Add(this.radioButton_month);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButton_hour
            // 
            resources.ApplyResources(this.radioButton_hour, "radioButton_hour");
            this.radioButton_hour.Name = "radioButton_hour";
            this.radioButton_hour.TabStop = true;
            this.radioButton_hour.UseVisualStyleBackColor = true;
            // 
            // radioButton_day
            // 
            resources.ApplyResources(this.radioButton_day, "radioButton_day");
            this.radioButton_day.Name = "radioButton_day";
            this.radioButton_day.TabStop = true;
            this.radioButton_day.UseVisualStyleBackColor = true;
            // 
            // radioButton_week
            // 
            resources.ApplyResources(this.radioButton_week, "radioButton_week");
            this.radioButton_week.Name = "radioButton_week";
            this.radioButton_week.TabStop = true;
            this.radioButton_week.UseVisualStyleBackColor = true;
            // 
            // radioButton_month
            // 
            resources.ApplyResources(this.radioButton_month, "radioButton_month");
            this.radioButton_month.Name = "radioButton_month";
            this.radioButton_month.TabStop = true;
            this.radioButton_month.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.dateTimePicker_end);
            this.groupBox2.Controls.Add(this.dateTimePicker_start);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dateTimePicker_end
            // 
            resources.ApplyResources(this.dateTimePicker_end, "dateTimePicker_end");
            this.dateTimePicker_end.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_end.Name = "dateTimePicker_end";
            // 
            // dateTimePicker_start
            // 
            resources.ApplyResources(this.dateTimePicker_start, "dateTimePicker_start");
            this.dateTimePicker_start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_start.Name = "dateTimePicker_start";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage_usage);
            this.tabControl1.Controls.Add(this.tabPage_user);
            this.tabControl1.Controls.Add(this.tabPage_borrow);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_usage
            // 
            resources.ApplyResources(this.tabPage_usage, "tabPage_usage");
            this.tabPage_usage.Controls.Add(this.groupBox5);
            this.tabPage_usage.Controls.Add(this.comboBox_type);
            this.tabPage_usage.Controls.Add(this.comboBox_product);
            this.tabPage_usage.Controls.Add(this.label1);
            this.tabPage_usage.Controls.Add(this.label4);
            this.tabPage_usage.Controls.Add(this.groupBox1);
            this.tabPage_usage.Controls.Add(this.groupBox2);
            this.tabPage_usage.Name = "tabPage_usage";
            this.tabPage_usage.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.textBox_logend);
            this.groupBox5.Controls.Add(this.textBox_logstart);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // textBox_logend
            // 
            resources.ApplyResources(this.textBox_logend, "textBox_logend");
            this.textBox_logend.Name = "textBox_logend";
            this.textBox_logend.ReadOnly = true;
            this.textBox_logend.TabStop = false;
            // 
            // textBox_logstart
            // 
            resources.ApplyResources(this.textBox_logstart, "textBox_logstart");
            this.textBox_logstart.Name = "textBox_logstart";
            this.textBox_logstart.ReadOnly = true;
            this.textBox_logstart.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // comboBox_type
            // 
            resources.ApplyResources(this.comboBox_type, "comboBox_type");
            this.comboBox_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_type.FormattingEnabled = true;
            this.comboBox_type.Name = "comboBox_type";
            // 
            // comboBox_product
            // 
            resources.ApplyResources(this.comboBox_product, "comboBox_product");
            this.comboBox_product.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_product.FormattingEnabled = true;
            this.comboBox_product.Name = "comboBox_product";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage_user
            // 
            resources.ApplyResources(this.tabPage_user, "tabPage_user");
            this.tabPage_user.Controls.Add(this.button_filter);
            this.tabPage_user.Controls.Add(this.checkBox_filter);
            this.tabPage_user.Controls.Add(this.groupBox6);
            this.tabPage_user.Controls.Add(this.comboBox_type2);
            this.tabPage_user.Controls.Add(this.comboBox_product2);
            this.tabPage_user.Controls.Add(this.label9);
            this.tabPage_user.Controls.Add(this.label8);
            this.tabPage_user.Controls.Add(this.comboBox_resultType);
            this.tabPage_user.Controls.Add(this.groupBox3);
            this.tabPage_user.Controls.Add(this.label5);
            this.tabPage_user.Name = "tabPage_user";
            this.tabPage_user.UseVisualStyleBackColor = true;
            // 
            // button_filter
            // 
            resources.ApplyResources(this.button_filter, "button_filter");
            this.button_filter.Name = "button_filter";
            this.button_filter.UseVisualStyleBackColor = true;
            this.button_filter.Click += new System.EventHandler(this.button_filter_Click);
            // 
            // checkBox_filter
            // 
            resources.ApplyResources(this.checkBox_filter, "checkBox_filter");
            this.checkBox_filter.Name = "checkBox_filter";
            this.checkBox_filter.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.textBox_logend2);
            this.groupBox6.Controls.Add(this.textBox_logstart2);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // textBox_logend2
            // 
            resources.ApplyResources(this.textBox_logend2, "textBox_logend2");
            this.textBox_logend2.Name = "textBox_logend2";
            this.textBox_logend2.ReadOnly = true;
            this.textBox_logend2.TabStop = false;
            // 
            // textBox_logstart2
            // 
            resources.ApplyResources(this.textBox_logstart2, "textBox_logstart2");
            this.textBox_logstart2.Name = "textBox_logstart2";
            this.textBox_logstart2.ReadOnly = true;
            this.textBox_logstart2.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // comboBox_type2
            // 
            resources.ApplyResources(this.comboBox_type2, "comboBox_type2");
            this.comboBox_type2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_type2.FormattingEnabled = true;
            this.comboBox_type2.Name = "comboBox_type2";
            // 
            // comboBox_product2
            // 
            resources.ApplyResources(this.comboBox_product2, "comboBox_product2");
            this.comboBox_product2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_product2.FormattingEnabled = true;
            this.comboBox_product2.Name = "comboBox_product2";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboBox_resultType
            // 
            resources.ApplyResources(this.comboBox_resultType, "comboBox_resultType");
            this.comboBox_resultType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_resultType.FormattingEnabled = true;
            this.comboBox_resultType.Name = "comboBox_resultType";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dateTimePicker_end2);
            this.groupBox3.Controls.Add(this.dateTimePicker_start2);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dateTimePicker_end2
            // 
            resources.ApplyResources(this.dateTimePicker_end2, "dateTimePicker_end2");
            this.dateTimePicker_end2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_end2.Name = "dateTimePicker_end2";
            // 
            // dateTimePicker_start2
            // 
            resources.ApplyResources(this.dateTimePicker_start2, "dateTimePicker_start2");
            this.dateTimePicker_start2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_start2.Name = "dateTimePicker_start2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tabPage_borrow
            // 
            resources.ApplyResources(this.tabPage_borrow, "tabPage_borrow");
            this.tabPage_borrow.Controls.Add(this.textBox_server);
            this.tabPage_borrow.Controls.Add(this.label10);
            this.tabPage_borrow.Name = "tabPage_borrow";
            this.tabPage_borrow.UseVisualStyleBackColor = true;
            // 
            // textBox_server
            // 
            resources.ApplyResources(this.textBox_server, "textBox_server");
            this.textBox_server.Name = "textBox_server";
            this.textBox_server.TextChanged += new System.EventHandler(this.textBox_server_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // button_show
            // 
            resources.ApplyResources(this.button_show, "button_show");
            this.button_show.Name = "button_show";
            this.button_show.UseVisualStyleBackColor = true;
            this.button_show.Click += new System.EventHandler(this.button_show_Click);
            // 
            // button_exit
            // 
            resources.ApplyResources(this.button_exit, "button_exit");
            this.button_exit.Name = "button_exit";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // ShowResultForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.button_show);
            this.Controls.Add(this.tabControl1);
            this.Name = "ShowResultForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_usage.ResumeLayout(false);
            this.tabPage_usage.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage_user.ResumeLayout(false);
            this.tabPage_user.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage_borrow.ResumeLayout(false);
            this.tabPage_borrow.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_day;
        private System.Windows.Forms.RadioButton radioButton_week;
        private System.Windows.Forms.RadioButton radioButton_month;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DateTimePicker dateTimePicker_end;
        private System.Windows.Forms.DateTimePicker dateTimePicker_start;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_usage;
        private System.Windows.Forms.TabPage tabPage_user;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBox_resultType;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DateTimePicker dateTimePicker_end2;
        private System.Windows.Forms.DateTimePicker dateTimePicker_start2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button_show;
        private System.Windows.Forms.Button button_exit;
        private NWFeatureComboBox comboBox_product;
        private NWFeatureComboBox comboBox_product2;
        private System.Windows.Forms.ComboBox comboBox_type;
        private System.Windows.Forms.ComboBox comboBox_type2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.RadioButton radioButton_hour;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBox_logend2;
        private System.Windows.Forms.TextBox textBox_logstart2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_logend;
        private System.Windows.Forms.TextBox textBox_logstart;
        private System.Windows.Forms.Button button_filter;
        private System.Windows.Forms.CheckBox checkBox_filter;
        private System.Windows.Forms.TabPage tabPage_borrow;
        private System.Windows.Forms.TextBox textBox_server;
        private System.Windows.Forms.Label label10;
    }
}
