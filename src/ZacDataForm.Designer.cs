namespace ZacCe
{
    partial class ZacDataForm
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
            this.cmbLinkedColumn = new System.Windows.Forms.ComboBox();
            this.lblInlet = new System.Windows.Forms.Label();
            this.txtInlet = new System.Windows.Forms.TextBox();
            this.grpLinkedColumn = new System.Windows.Forms.GroupBox();
            this.txtFlowCol = new System.Windows.Forms.TextBox();
            this.lblFlowCol = new System.Windows.Forms.Label();
            this.grpAdsorption = new System.Windows.Forms.GroupBox();
            this.txtKd = new System.Windows.Forms.TextBox();
            this.lblKd = new System.Windows.Forms.Label();
            this.txtKdB = new System.Windows.Forms.TextBox();
            this.lblKdB = new System.Windows.Forms.Label();
            this.txtKdA = new System.Windows.Forms.TextBox();
            this.lblKdA = new System.Windows.Forms.Label();
            this.txtHybridBeta = new System.Windows.Forms.TextBox();
            this.lblHybridBeta = new System.Windows.Forms.Label();
            this.txtHybridMb = new System.Windows.Forms.TextBox();
            this.lblHybridMb = new System.Windows.Forms.Label();
            this.txtHybridMa = new System.Windows.Forms.TextBox();
            this.lblHybridMa = new System.Windows.Forms.Label();
            this.txtHybridB = new System.Windows.Forms.TextBox();
            this.lblHybridB = new System.Windows.Forms.Label();
            this.txtHybridA = new System.Windows.Forms.TextBox();
            this.lblHybridA = new System.Windows.Forms.Label();
            this.rbtnKd = new System.Windows.Forms.RadioButton();
            this.rbtnHybrid = new System.Windows.Forms.RadioButton();
            this.grpFilmPar = new System.Windows.Forms.GroupBox();
            this.rbtnCalcFilm = new System.Windows.Forms.RadioButton();
            this.rbtnDireFilm = new System.Windows.Forms.RadioButton();
            this.txtFilm = new System.Windows.Forms.TextBox();
            this.lblFilm = new System.Windows.Forms.Label();
            this.txtFilmB = new System.Windows.Forms.TextBox();
            this.lblFilmB = new System.Windows.Forms.Label();
            this.txtFilmA = new System.Windows.Forms.TextBox();
            this.lblFilmA = new System.Windows.Forms.Label();
            this.txtDiffusivityPar = new System.Windows.Forms.TextBox();
            this.lblDiffusivityPar = new System.Windows.Forms.Label();
            this.txtDiffusivityCol = new System.Windows.Forms.TextBox();
            this.lblDiffusivityCol = new System.Windows.Forms.Label();
            this.txtProsityPar = new System.Windows.Forms.TextBox();
            this.lblPorosityPar = new System.Windows.Forms.Label();
            this.txtRadiusPar = new System.Windows.Forms.TextBox();
            this.lblRadiusPar = new System.Windows.Forms.Label();
            this.txtPorosityCol = new System.Windows.Forms.TextBox();
            this.lblPorosityCol = new System.Windows.Forms.Label();
            this.txtLengthCol = new System.Windows.Forms.TextBox();
            this.lblLengthCol = new System.Windows.Forms.Label();
            this.txtElementCol = new System.Windows.Forms.TextBox();
            this.lblElementCol = new System.Windows.Forms.Label();
            this.txtCollocationPar = new System.Windows.Forms.TextBox();
            this.lblCollocationPar = new System.Windows.Forms.Label();
            this.txtCollocationCol = new System.Windows.Forms.TextBox();
            this.lblCollocationCol = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblFlow = new System.Windows.Forms.Label();
            this.txtFlow = new System.Windows.Forms.TextBox();
            this.lblCl = new System.Windows.Forms.Label();
            this.txtCl = new System.Windows.Forms.TextBox();
            this.lstbTime = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpLinkedColumn.SuspendLayout();
            this.grpAdsorption.SuspendLayout();
            this.grpFilmPar.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbLinkedColumn
            // 
            this.cmbLinkedColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLinkedColumn.FormattingEnabled = true;
            this.cmbLinkedColumn.Location = new System.Drawing.Point(18, 18);
            this.cmbLinkedColumn.Name = "cmbLinkedColumn";
            this.cmbLinkedColumn.Size = new System.Drawing.Size(60, 20);
            this.cmbLinkedColumn.TabIndex = 0;
            this.cmbLinkedColumn.SelectedIndexChanged += new System.EventHandler(this.cmbLinkedColumn_SelectedIndexChanged);
            // 
            // lblInlet
            // 
            this.lblInlet.AutoSize = true;
            this.lblInlet.Location = new System.Drawing.Point(12, 34);
            this.lblInlet.Name = "lblInlet";
            this.lblInlet.Size = new System.Drawing.Size(82, 12);
            this.lblInlet.TabIndex = 1;
            this.lblInlet.Text = "注入濃度[ppm]";
            // 
            // txtInlet
            // 
            this.txtInlet.Location = new System.Drawing.Point(112, 31);
            this.txtInlet.Name = "txtInlet";
            this.txtInlet.ReadOnly = true;
            this.txtInlet.Size = new System.Drawing.Size(50, 19);
            this.txtInlet.TabIndex = 2;
            // 
            // grpLinkedColumn
            // 
            this.grpLinkedColumn.Controls.Add(this.txtFlowCol);
            this.grpLinkedColumn.Controls.Add(this.lblFlowCol);
            this.grpLinkedColumn.Controls.Add(this.grpAdsorption);
            this.grpLinkedColumn.Controls.Add(this.grpFilmPar);
            this.grpLinkedColumn.Controls.Add(this.txtDiffusivityPar);
            this.grpLinkedColumn.Controls.Add(this.lblDiffusivityPar);
            this.grpLinkedColumn.Controls.Add(this.txtDiffusivityCol);
            this.grpLinkedColumn.Controls.Add(this.lblDiffusivityCol);
            this.grpLinkedColumn.Controls.Add(this.txtProsityPar);
            this.grpLinkedColumn.Controls.Add(this.lblPorosityPar);
            this.grpLinkedColumn.Controls.Add(this.cmbLinkedColumn);
            this.grpLinkedColumn.Controls.Add(this.txtRadiusPar);
            this.grpLinkedColumn.Controls.Add(this.lblRadiusPar);
            this.grpLinkedColumn.Controls.Add(this.txtPorosityCol);
            this.grpLinkedColumn.Controls.Add(this.lblPorosityCol);
            this.grpLinkedColumn.Controls.Add(this.txtLengthCol);
            this.grpLinkedColumn.Controls.Add(this.lblLengthCol);
            this.grpLinkedColumn.Controls.Add(this.txtElementCol);
            this.grpLinkedColumn.Controls.Add(this.lblElementCol);
            this.grpLinkedColumn.Controls.Add(this.txtCollocationPar);
            this.grpLinkedColumn.Controls.Add(this.lblCollocationPar);
            this.grpLinkedColumn.Controls.Add(this.txtCollocationCol);
            this.grpLinkedColumn.Controls.Add(this.lblCollocationCol);
            this.grpLinkedColumn.Location = new System.Drawing.Point(14, 87);
            this.grpLinkedColumn.Name = "grpLinkedColumn";
            this.grpLinkedColumn.Size = new System.Drawing.Size(442, 430);
            this.grpLinkedColumn.TabIndex = 9;
            this.grpLinkedColumn.TabStop = false;
            this.grpLinkedColumn.Text = "カラム";
            // 
            // txtFlowCol
            // 
            this.txtFlowCol.Location = new System.Drawing.Point(378, 42);
            this.txtFlowCol.Name = "txtFlowCol";
            this.txtFlowCol.ReadOnly = true;
            this.txtFlowCol.Size = new System.Drawing.Size(50, 19);
            this.txtFlowCol.TabIndex = 27;
            // 
            // lblFlowCol
            // 
            this.lblFlowCol.AutoSize = true;
            this.lblFlowCol.Location = new System.Drawing.Point(221, 45);
            this.lblFlowCol.Name = "lblFlowCol";
            this.lblFlowCol.Size = new System.Drawing.Size(103, 12);
            this.lblFlowCol.TabIndex = 26;
            this.lblFlowCol.Text = "カラム流速[cm/min]";
            // 
            // grpAdsorption
            // 
            this.grpAdsorption.Controls.Add(this.txtKd);
            this.grpAdsorption.Controls.Add(this.lblKd);
            this.grpAdsorption.Controls.Add(this.txtKdB);
            this.grpAdsorption.Controls.Add(this.lblKdB);
            this.grpAdsorption.Controls.Add(this.txtKdA);
            this.grpAdsorption.Controls.Add(this.lblKdA);
            this.grpAdsorption.Controls.Add(this.txtHybridBeta);
            this.grpAdsorption.Controls.Add(this.lblHybridBeta);
            this.grpAdsorption.Controls.Add(this.txtHybridMb);
            this.grpAdsorption.Controls.Add(this.lblHybridMb);
            this.grpAdsorption.Controls.Add(this.txtHybridMa);
            this.grpAdsorption.Controls.Add(this.lblHybridMa);
            this.grpAdsorption.Controls.Add(this.txtHybridB);
            this.grpAdsorption.Controls.Add(this.lblHybridB);
            this.grpAdsorption.Controls.Add(this.txtHybridA);
            this.grpAdsorption.Controls.Add(this.lblHybridA);
            this.grpAdsorption.Controls.Add(this.rbtnKd);
            this.grpAdsorption.Controls.Add(this.rbtnHybrid);
            this.grpAdsorption.Location = new System.Drawing.Point(12, 299);
            this.grpAdsorption.Name = "grpAdsorption";
            this.grpAdsorption.Size = new System.Drawing.Size(416, 119);
            this.grpAdsorption.TabIndex = 25;
            this.grpAdsorption.TabStop = false;
            this.grpAdsorption.Text = "吸着粒子への吸着";
            // 
            // txtKd
            // 
            this.txtKd.Location = new System.Drawing.Point(178, 87);
            this.txtKd.Name = "txtKd";
            this.txtKd.ReadOnly = true;
            this.txtKd.Size = new System.Drawing.Size(50, 19);
            this.txtKd.TabIndex = 17;
            // 
            // lblKd
            // 
            this.lblKd.AutoSize = true;
            this.lblKd.Location = new System.Drawing.Point(154, 90);
            this.lblKd.Name = "lblKd";
            this.lblKd.Size = new System.Drawing.Size(18, 12);
            this.lblKd.TabIndex = 16;
            this.lblKd.Text = "Kd";
            // 
            // txtKdB
            // 
            this.txtKdB.Location = new System.Drawing.Point(98, 87);
            this.txtKdB.Name = "txtKdB";
            this.txtKdB.Size = new System.Drawing.Size(50, 19);
            this.txtKdB.TabIndex = 15;
            this.txtKdB.Validating += new System.ComponentModel.CancelEventHandler(this.txtKdB_Validating);
            // 
            // lblKdB
            // 
            this.lblKdB.AutoSize = true;
            this.lblKdB.Location = new System.Drawing.Point(81, 90);
            this.lblKdB.Name = "lblKdB";
            this.lblKdB.Size = new System.Drawing.Size(11, 12);
            this.lblKdB.TabIndex = 14;
            this.lblKdB.Text = "b";
            // 
            // txtKdA
            // 
            this.txtKdA.Location = new System.Drawing.Point(23, 87);
            this.txtKdA.Name = "txtKdA";
            this.txtKdA.Size = new System.Drawing.Size(50, 19);
            this.txtKdA.TabIndex = 13;
            this.txtKdA.Validating += new System.ComponentModel.CancelEventHandler(this.txtKdA_Validating);
            // 
            // lblKdA
            // 
            this.lblKdA.AutoSize = true;
            this.lblKdA.Location = new System.Drawing.Point(6, 90);
            this.lblKdA.Name = "lblKdA";
            this.lblKdA.Size = new System.Drawing.Size(11, 12);
            this.lblKdA.TabIndex = 12;
            this.lblKdA.Text = "a";
            // 
            // txtHybridBeta
            // 
            this.txtHybridBeta.Location = new System.Drawing.Point(350, 41);
            this.txtHybridBeta.Name = "txtHybridBeta";
            this.txtHybridBeta.Size = new System.Drawing.Size(50, 19);
            this.txtHybridBeta.TabIndex = 11;
            this.txtHybridBeta.Validating += new System.ComponentModel.CancelEventHandler(this.txtHybridBeta_Validating);
            // 
            // lblHybridBeta
            // 
            this.lblHybridBeta.AutoSize = true;
            this.lblHybridBeta.Location = new System.Drawing.Point(317, 44);
            this.lblHybridBeta.Name = "lblHybridBeta";
            this.lblHybridBeta.Size = new System.Drawing.Size(27, 12);
            this.lblHybridBeta.TabIndex = 10;
            this.lblHybridBeta.Text = "beta";
            // 
            // txtHybridMb
            // 
            this.txtHybridMb.Location = new System.Drawing.Point(262, 41);
            this.txtHybridMb.Name = "txtHybridMb";
            this.txtHybridMb.Size = new System.Drawing.Size(50, 19);
            this.txtHybridMb.TabIndex = 9;
            this.txtHybridMb.Validating += new System.ComponentModel.CancelEventHandler(this.txtHybridMb_Validating);
            // 
            // lblHybridMb
            // 
            this.lblHybridMb.AutoSize = true;
            this.lblHybridMb.Location = new System.Drawing.Point(236, 44);
            this.lblHybridMb.Name = "lblHybridMb";
            this.lblHybridMb.Size = new System.Drawing.Size(20, 12);
            this.lblHybridMb.TabIndex = 8;
            this.lblHybridMb.Text = "Mb";
            // 
            // txtHybridMa
            // 
            this.txtHybridMa.Location = new System.Drawing.Point(180, 41);
            this.txtHybridMa.Name = "txtHybridMa";
            this.txtHybridMa.Size = new System.Drawing.Size(50, 19);
            this.txtHybridMa.TabIndex = 7;
            this.txtHybridMa.Validating += new System.ComponentModel.CancelEventHandler(this.txtHybridMa_Validating);
            // 
            // lblHybridMa
            // 
            this.lblHybridMa.AutoSize = true;
            this.lblHybridMa.Location = new System.Drawing.Point(154, 44);
            this.lblHybridMa.Name = "lblHybridMa";
            this.lblHybridMa.Size = new System.Drawing.Size(20, 12);
            this.lblHybridMa.TabIndex = 6;
            this.lblHybridMa.Text = "Ma";
            // 
            // txtHybridB
            // 
            this.txtHybridB.Location = new System.Drawing.Point(98, 41);
            this.txtHybridB.Name = "txtHybridB";
            this.txtHybridB.Size = new System.Drawing.Size(50, 19);
            this.txtHybridB.TabIndex = 5;
            this.txtHybridB.Validating += new System.ComponentModel.CancelEventHandler(this.txtHybridB_Validating);
            // 
            // lblHybridB
            // 
            this.lblHybridB.AutoSize = true;
            this.lblHybridB.Location = new System.Drawing.Point(81, 44);
            this.lblHybridB.Name = "lblHybridB";
            this.lblHybridB.Size = new System.Drawing.Size(11, 12);
            this.lblHybridB.TabIndex = 4;
            this.lblHybridB.Text = "b";
            // 
            // txtHybridA
            // 
            this.txtHybridA.Location = new System.Drawing.Point(23, 41);
            this.txtHybridA.Name = "txtHybridA";
            this.txtHybridA.Size = new System.Drawing.Size(50, 19);
            this.txtHybridA.TabIndex = 3;
            this.txtHybridA.Validating += new System.ComponentModel.CancelEventHandler(this.txtHybridA_Validating);
            // 
            // lblHybridA
            // 
            this.lblHybridA.AutoSize = true;
            this.lblHybridA.Location = new System.Drawing.Point(6, 44);
            this.lblHybridA.Name = "lblHybridA";
            this.lblHybridA.Size = new System.Drawing.Size(11, 12);
            this.lblHybridA.TabIndex = 2;
            this.lblHybridA.Text = "a";
            // 
            // rbtnKd
            // 
            this.rbtnKd.AutoSize = true;
            this.rbtnKd.Location = new System.Drawing.Point(8, 68);
            this.rbtnKd.Name = "rbtnKd";
            this.rbtnKd.Size = new System.Drawing.Size(290, 16);
            this.rbtnKd.TabIndex = 1;
            this.rbtnKd.TabStop = true;
            this.rbtnKd.Text = "分配係数  Kd=b*s^a, s=塩素濃度[ppm]/19000*0.034";
            this.rbtnKd.UseVisualStyleBackColor = true;
            this.rbtnKd.Click += new System.EventHandler(this.rbtnKd_Click);
            // 
            // rbtnHybrid
            // 
            this.rbtnHybrid.AutoSize = true;
            this.rbtnHybrid.Location = new System.Drawing.Point(8, 18);
            this.rbtnHybrid.Name = "rbtnHybrid";
            this.rbtnHybrid.Size = new System.Drawing.Size(372, 16);
            this.rbtnHybrid.TabIndex = 0;
            this.rbtnHybrid.TabStop = true;
            this.rbtnHybrid.Text = "ハイブリッド式  q=a*(c^Ma)/(beta+b*(c^Mb)), c:吸着粒子の細孔中濃度";
            this.rbtnHybrid.UseVisualStyleBackColor = true;
            this.rbtnHybrid.Click += new System.EventHandler(this.rbtnHybrid_Click);
            // 
            // grpFilmPar
            // 
            this.grpFilmPar.Controls.Add(this.rbtnCalcFilm);
            this.grpFilmPar.Controls.Add(this.rbtnDireFilm);
            this.grpFilmPar.Controls.Add(this.txtFilm);
            this.grpFilmPar.Controls.Add(this.lblFilm);
            this.grpFilmPar.Controls.Add(this.txtFilmB);
            this.grpFilmPar.Controls.Add(this.lblFilmB);
            this.grpFilmPar.Controls.Add(this.txtFilmA);
            this.grpFilmPar.Controls.Add(this.lblFilmA);
            this.grpFilmPar.Location = new System.Drawing.Point(12, 196);
            this.grpFilmPar.Name = "grpFilmPar";
            this.grpFilmPar.Size = new System.Drawing.Size(417, 88);
            this.grpFilmPar.TabIndex = 24;
            this.grpFilmPar.TabStop = false;
            this.grpFilmPar.Text = "吸着粒子の膜移行係数";
            // 
            // rbtnCalcFilm
            // 
            this.rbtnCalcFilm.AutoSize = true;
            this.rbtnCalcFilm.Location = new System.Drawing.Point(6, 40);
            this.rbtnCalcFilm.Name = "rbtnCalcFilm";
            this.rbtnCalcFilm.Size = new System.Drawing.Size(170, 16);
            this.rbtnCalcFilm.TabIndex = 9;
            this.rbtnCalcFilm.TabStop = true;
            this.rbtnCalcFilm.Text = "計算 kf=a*u+b, u:流速[cm/h]";
            this.rbtnCalcFilm.UseVisualStyleBackColor = true;
            this.rbtnCalcFilm.Click += new System.EventHandler(this.rbtnCalcFilm_Click);
            // 
            // rbtnDireFilm
            // 
            this.rbtnDireFilm.AutoSize = true;
            this.rbtnDireFilm.Location = new System.Drawing.Point(6, 18);
            this.rbtnDireFilm.Name = "rbtnDireFilm";
            this.rbtnDireFilm.Size = new System.Drawing.Size(47, 16);
            this.rbtnDireFilm.TabIndex = 6;
            this.rbtnDireFilm.TabStop = true;
            this.rbtnDireFilm.Text = "入力";
            this.rbtnDireFilm.UseVisualStyleBackColor = true;
            this.rbtnDireFilm.Click += new System.EventHandler(this.rbtnDireFilm_Click);
            // 
            // txtFilm
            // 
            this.txtFilm.Location = new System.Drawing.Point(350, 18);
            this.txtFilm.Name = "txtFilm";
            this.txtFilm.Size = new System.Drawing.Size(50, 19);
            this.txtFilm.TabIndex = 5;
            this.txtFilm.Validating += new System.ComponentModel.CancelEventHandler(this.txtFilm_Validating);
            // 
            // lblFilm
            // 
            this.lblFilm.AutoSize = true;
            this.lblFilm.Location = new System.Drawing.Point(244, 21);
            this.lblFilm.Name = "lblFilm";
            this.lblFilm.Size = new System.Drawing.Size(100, 12);
            this.lblFilm.TabIndex = 4;
            this.lblFilm.Text = "膜移行係数[cm/s]";
            // 
            // txtFilmB
            // 
            this.txtFilmB.Location = new System.Drawing.Point(113, 62);
            this.txtFilmB.Name = "txtFilmB";
            this.txtFilmB.Size = new System.Drawing.Size(50, 19);
            this.txtFilmB.TabIndex = 3;
            this.txtFilmB.Validating += new System.ComponentModel.CancelEventHandler(this.txtFilmB_Validating);
            // 
            // lblFilmB
            // 
            this.lblFilmB.AutoSize = true;
            this.lblFilmB.Location = new System.Drawing.Point(96, 65);
            this.lblFilmB.Name = "lblFilmB";
            this.lblFilmB.Size = new System.Drawing.Size(11, 12);
            this.lblFilmB.TabIndex = 2;
            this.lblFilmB.Text = "b";
            // 
            // txtFilmA
            // 
            this.txtFilmA.Location = new System.Drawing.Point(40, 62);
            this.txtFilmA.Name = "txtFilmA";
            this.txtFilmA.Size = new System.Drawing.Size(50, 19);
            this.txtFilmA.TabIndex = 1;
            this.txtFilmA.Validating += new System.ComponentModel.CancelEventHandler(this.txtFilmA_Validating);
            // 
            // lblFilmA
            // 
            this.lblFilmA.AutoSize = true;
            this.lblFilmA.Location = new System.Drawing.Point(23, 65);
            this.lblFilmA.Name = "lblFilmA";
            this.lblFilmA.Size = new System.Drawing.Size(11, 12);
            this.lblFilmA.TabIndex = 0;
            this.lblFilmA.Text = "a";
            // 
            // txtDiffusivityPar
            // 
            this.txtDiffusivityPar.Location = new System.Drawing.Point(378, 162);
            this.txtDiffusivityPar.Name = "txtDiffusivityPar";
            this.txtDiffusivityPar.Size = new System.Drawing.Size(51, 19);
            this.txtDiffusivityPar.TabIndex = 23;
            this.txtDiffusivityPar.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiffusivityPar_Validating);
            // 
            // lblDiffusivityPar
            // 
            this.lblDiffusivityPar.AutoSize = true;
            this.lblDiffusivityPar.Location = new System.Drawing.Point(221, 165);
            this.lblDiffusivityPar.Name = "lblDiffusivityPar";
            this.lblDiffusivityPar.Size = new System.Drawing.Size(154, 12);
            this.lblDiffusivityPar.TabIndex = 22;
            this.lblDiffusivityPar.Text = "吸着粒子拡散係数[cm2/min]";
            // 
            // txtDiffusivityCol
            // 
            this.txtDiffusivityCol.Location = new System.Drawing.Point(161, 162);
            this.txtDiffusivityCol.Name = "txtDiffusivityCol";
            this.txtDiffusivityCol.Size = new System.Drawing.Size(50, 19);
            this.txtDiffusivityCol.TabIndex = 21;
            this.txtDiffusivityCol.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiffusivityCol_Validating);
            // 
            // lblDiffusivityCol
            // 
            this.lblDiffusivityCol.AutoSize = true;
            this.lblDiffusivityCol.Location = new System.Drawing.Point(10, 165);
            this.lblDiffusivityCol.Name = "lblDiffusivityCol";
            this.lblDiffusivityCol.Size = new System.Drawing.Size(133, 12);
            this.lblDiffusivityCol.TabIndex = 20;
            this.lblDiffusivityCol.Text = "カラム拡散係数[cm2/min]";
            // 
            // txtProsityPar
            // 
            this.txtProsityPar.Location = new System.Drawing.Point(378, 131);
            this.txtProsityPar.Name = "txtProsityPar";
            this.txtProsityPar.ReadOnly = true;
            this.txtProsityPar.Size = new System.Drawing.Size(51, 19);
            this.txtProsityPar.TabIndex = 19;
            // 
            // lblPorosityPar
            // 
            this.lblPorosityPar.AutoSize = true;
            this.lblPorosityPar.Location = new System.Drawing.Point(221, 134);
            this.lblPorosityPar.Name = "lblPorosityPar";
            this.lblPorosityPar.Size = new System.Drawing.Size(89, 12);
            this.lblPorosityPar.TabIndex = 18;
            this.lblPorosityPar.Text = "吸着粒子空隙率";
            // 
            // txtRadiusPar
            // 
            this.txtRadiusPar.Location = new System.Drawing.Point(378, 102);
            this.txtRadiusPar.Name = "txtRadiusPar";
            this.txtRadiusPar.ReadOnly = true;
            this.txtRadiusPar.Size = new System.Drawing.Size(51, 19);
            this.txtRadiusPar.TabIndex = 17;
            // 
            // lblRadiusPar
            // 
            this.lblRadiusPar.AutoSize = true;
            this.lblRadiusPar.Location = new System.Drawing.Point(221, 105);
            this.lblRadiusPar.Name = "lblRadiusPar";
            this.lblRadiusPar.Size = new System.Drawing.Size(100, 12);
            this.lblRadiusPar.TabIndex = 16;
            this.lblRadiusPar.Text = "吸着粒子半径[cm]";
            // 
            // txtPorosityCol
            // 
            this.txtPorosityCol.Location = new System.Drawing.Point(161, 131);
            this.txtPorosityCol.Name = "txtPorosityCol";
            this.txtPorosityCol.ReadOnly = true;
            this.txtPorosityCol.Size = new System.Drawing.Size(49, 19);
            this.txtPorosityCol.TabIndex = 13;
            // 
            // lblPorosityCol
            // 
            this.lblPorosityCol.AutoSize = true;
            this.lblPorosityCol.Location = new System.Drawing.Point(10, 134);
            this.lblPorosityCol.Name = "lblPorosityCol";
            this.lblPorosityCol.Size = new System.Drawing.Size(68, 12);
            this.lblPorosityCol.TabIndex = 12;
            this.lblPorosityCol.Text = "カラム空隙率";
            // 
            // txtLengthCol
            // 
            this.txtLengthCol.Location = new System.Drawing.Point(160, 100);
            this.txtLengthCol.Name = "txtLengthCol";
            this.txtLengthCol.ReadOnly = true;
            this.txtLengthCol.Size = new System.Drawing.Size(50, 19);
            this.txtLengthCol.TabIndex = 11;
            // 
            // lblLengthCol
            // 
            this.lblLengthCol.AutoSize = true;
            this.lblLengthCol.Location = new System.Drawing.Point(10, 103);
            this.lblLengthCol.Name = "lblLengthCol";
            this.lblLengthCol.Size = new System.Drawing.Size(75, 12);
            this.lblLengthCol.TabIndex = 10;
            this.lblLengthCol.Text = "カラム長さ[cm]";
            // 
            // txtElementCol
            // 
            this.txtElementCol.Location = new System.Drawing.Point(160, 71);
            this.txtElementCol.Name = "txtElementCol";
            this.txtElementCol.ReadOnly = true;
            this.txtElementCol.Size = new System.Drawing.Size(50, 19);
            this.txtElementCol.TabIndex = 9;
            // 
            // lblElementCol
            // 
            this.lblElementCol.AutoSize = true;
            this.lblElementCol.Location = new System.Drawing.Point(10, 74);
            this.lblElementCol.Name = "lblElementCol";
            this.lblElementCol.Size = new System.Drawing.Size(92, 12);
            this.lblElementCol.TabIndex = 8;
            this.lblElementCol.Text = "カラム要素分割数";
            // 
            // txtCollocationPar
            // 
            this.txtCollocationPar.Location = new System.Drawing.Point(378, 73);
            this.txtCollocationPar.Name = "txtCollocationPar";
            this.txtCollocationPar.ReadOnly = true;
            this.txtCollocationPar.Size = new System.Drawing.Size(50, 19);
            this.txtCollocationPar.TabIndex = 7;
            // 
            // lblCollocationPar
            // 
            this.lblCollocationPar.AutoSize = true;
            this.lblCollocationPar.Location = new System.Drawing.Point(221, 76);
            this.lblCollocationPar.Name = "lblCollocationPar";
            this.lblCollocationPar.Size = new System.Drawing.Size(147, 12);
            this.lblCollocationPar.TabIndex = 6;
            this.lblCollocationPar.Text = "吸着粒子動径方向の選点数";
            // 
            // txtCollocationCol
            // 
            this.txtCollocationCol.Location = new System.Drawing.Point(160, 42);
            this.txtCollocationCol.Name = "txtCollocationCol";
            this.txtCollocationCol.ReadOnly = true;
            this.txtCollocationCol.Size = new System.Drawing.Size(50, 19);
            this.txtCollocationCol.TabIndex = 5;
            // 
            // lblCollocationCol
            // 
            this.lblCollocationCol.AutoSize = true;
            this.lblCollocationCol.Location = new System.Drawing.Point(10, 45);
            this.lblCollocationCol.Name = "lblCollocationCol";
            this.lblCollocationCol.Size = new System.Drawing.Size(138, 12);
            this.lblCollocationCol.TabIndex = 4;
            this.lblCollocationCol.Text = "カラム軸方向の内部選点数";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(305, 8);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(79, 12);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "評価時間[min]";
            // 
            // lblFlow
            // 
            this.lblFlow.AutoSize = true;
            this.lblFlow.Location = new System.Drawing.Point(12, 9);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Size = new System.Drawing.Size(100, 12);
            this.lblFlow.TabIndex = 13;
            this.lblFlow.Text = "空塔速度[cm/min]";
            // 
            // txtFlow
            // 
            this.txtFlow.Location = new System.Drawing.Point(112, 6);
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.ReadOnly = true;
            this.txtFlow.Size = new System.Drawing.Size(50, 19);
            this.txtFlow.TabIndex = 14;
            // 
            // lblCl
            // 
            this.lblCl.AutoSize = true;
            this.lblCl.Location = new System.Drawing.Point(12, 59);
            this.lblCl.Name = "lblCl";
            this.lblCl.Size = new System.Drawing.Size(69, 12);
            this.lblCl.TabIndex = 15;
            this.lblCl.Text = "Cl濃度[ppm]";
            // 
            // txtCl
            // 
            this.txtCl.Location = new System.Drawing.Point(112, 56);
            this.txtCl.Name = "txtCl";
            this.txtCl.ReadOnly = true;
            this.txtCl.Size = new System.Drawing.Size(50, 19);
            this.txtCl.TabIndex = 16;
            // 
            // lstbTime
            // 
            this.lstbTime.FormattingEnabled = true;
            this.lstbTime.ItemHeight = 12;
            this.lstbTime.Location = new System.Drawing.Point(307, 23);
            this.lstbTime.Name = "lstbTime";
            this.lstbTime.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbTime.Size = new System.Drawing.Size(135, 64);
            this.lstbTime.TabIndex = 17;
            this.lstbTime.Leave += new System.EventHandler(this.lstbTime_Leave);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(221, 523);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ZacDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(472, 554);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstbTime);
            this.Controls.Add(this.txtCl);
            this.Controls.Add(this.lblCl);
            this.Controls.Add(this.txtFlow);
            this.Controls.Add(this.lblFlow);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.grpLinkedColumn);
            this.Controls.Add(this.txtInlet);
            this.Controls.Add(this.lblInlet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZacDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ZacData";
            this.grpLinkedColumn.ResumeLayout(false);
            this.grpLinkedColumn.PerformLayout();
            this.grpAdsorption.ResumeLayout(false);
            this.grpAdsorption.PerformLayout();
            this.grpFilmPar.ResumeLayout(false);
            this.grpFilmPar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbLinkedColumn;
        private System.Windows.Forms.Label lblInlet;
        private System.Windows.Forms.TextBox txtInlet;
        private System.Windows.Forms.GroupBox grpLinkedColumn;
        private System.Windows.Forms.TextBox txtDiffusivityPar;
        private System.Windows.Forms.Label lblDiffusivityPar;
        private System.Windows.Forms.TextBox txtDiffusivityCol;
        private System.Windows.Forms.Label lblDiffusivityCol;
        private System.Windows.Forms.TextBox txtProsityPar;
        private System.Windows.Forms.Label lblPorosityPar;
        private System.Windows.Forms.TextBox txtRadiusPar;
        private System.Windows.Forms.Label lblRadiusPar;
        private System.Windows.Forms.TextBox txtPorosityCol;
        private System.Windows.Forms.Label lblPorosityCol;
        private System.Windows.Forms.TextBox txtLengthCol;
        private System.Windows.Forms.Label lblLengthCol;
        private System.Windows.Forms.TextBox txtElementCol;
        private System.Windows.Forms.Label lblElementCol;
        private System.Windows.Forms.TextBox txtCollocationPar;
        private System.Windows.Forms.Label lblCollocationPar;
        private System.Windows.Forms.TextBox txtCollocationCol;
        private System.Windows.Forms.Label lblCollocationCol;
        private System.Windows.Forms.GroupBox grpFilmPar;
        private System.Windows.Forms.TextBox txtFilm;
        private System.Windows.Forms.Label lblFilm;
        private System.Windows.Forms.TextBox txtFilmB;
        private System.Windows.Forms.Label lblFilmB;
        private System.Windows.Forms.TextBox txtFilmA;
        private System.Windows.Forms.Label lblFilmA;
        private System.Windows.Forms.GroupBox grpAdsorption;
        private System.Windows.Forms.RadioButton rbtnKd;
        private System.Windows.Forms.RadioButton rbtnHybrid;
        private System.Windows.Forms.TextBox txtHybridA;
        private System.Windows.Forms.Label lblHybridA;
        private System.Windows.Forms.TextBox txtHybridB;
        private System.Windows.Forms.Label lblHybridB;
        private System.Windows.Forms.Label lblHybridMa;
        private System.Windows.Forms.TextBox txtHybridMb;
        private System.Windows.Forms.Label lblHybridMb;
        private System.Windows.Forms.TextBox txtHybridMa;
        private System.Windows.Forms.TextBox txtHybridBeta;
        private System.Windows.Forms.Label lblHybridBeta;
        private System.Windows.Forms.TextBox txtKdA;
        private System.Windows.Forms.Label lblKdA;
        private System.Windows.Forms.TextBox txtKdB;
        private System.Windows.Forms.Label lblKdB;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblFlow;
        private System.Windows.Forms.TextBox txtFlow;
        private System.Windows.Forms.Label lblCl;
        private System.Windows.Forms.TextBox txtCl;
        private System.Windows.Forms.RadioButton rbtnCalcFilm;
        private System.Windows.Forms.RadioButton rbtnDireFilm;
        private System.Windows.Forms.TextBox txtKd;
        private System.Windows.Forms.Label lblKd;
        private System.Windows.Forms.ListBox lstbTime;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtFlowCol;
        private System.Windows.Forms.Label lblFlowCol;
    }
}
