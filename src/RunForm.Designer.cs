namespace ZacCe
{
  partial class RunForm
  {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunForm));
      this.pgbRun = new System.Windows.Forms.ProgressBar();
      this.lblRun = new System.Windows.Forms.Label();
      this.btnStop = new System.Windows.Forms.Button();
      this.btnStart = new System.Windows.Forms.Button();
      this.btnBack = new System.Windows.Forms.Button();
      this.wrkCalc = new System.ComponentModel.BackgroundWorker();
      this.chkDispConsole = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // pgbRun
      // 
      this.pgbRun.Location = new System.Drawing.Point(13, 37);
      this.pgbRun.Name = "pgbRun";
      this.pgbRun.Size = new System.Drawing.Size(207, 24);
      this.pgbRun.TabIndex = 0;
      // 
      // lblRun
      // 
      this.lblRun.AutoSize = true;
      this.lblRun.Location = new System.Drawing.Point(91, 9);
      this.lblRun.Name = "lblRun";
      this.lblRun.Size = new System.Drawing.Size(45, 12);
      this.lblRun.TabIndex = 1;
      this.lblRun.Text = "Run No.";
      // 
      // btnStop
      // 
      this.btnStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnStop.Enabled = false;
      this.btnStop.Location = new System.Drawing.Point(84, 79);
      this.btnStop.Name = "btnStop";
      this.btnStop.Size = new System.Drawing.Size(65, 27);
      this.btnStop.TabIndex = 3;
      this.btnStop.Text = "中止";
      this.btnStop.UseVisualStyleBackColor = true;
      this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
      // 
      // btnStart
      // 
      this.btnStart.Location = new System.Drawing.Point(13, 79);
      this.btnStart.Name = "btnStart";
      this.btnStart.Size = new System.Drawing.Size(65, 27);
      this.btnStart.TabIndex = 4;
      this.btnStart.Text = "開始";
      this.btnStart.UseVisualStyleBackColor = true;
      this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
      // 
      // btnBack
      // 
      this.btnBack.Location = new System.Drawing.Point(155, 79);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(65, 27);
      this.btnBack.TabIndex = 5;
      this.btnBack.Text = "戻る";
      this.btnBack.UseVisualStyleBackColor = true;
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // chkDispConsole
      // 
      this.chkDispConsole.AutoSize = true;
      this.chkDispConsole.Location = new System.Drawing.Point(16, 128);
      this.chkDispConsole.Name = "chkDispConsole";
      this.chkDispConsole.Size = new System.Drawing.Size(136, 16);
      this.chkDispConsole.TabIndex = 6;
      this.chkDispConsole.Text = " コンソールを表示しない";
      this.chkDispConsole.UseVisualStyleBackColor = true;
      // 
      // RunForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(233, 161);
      this.ControlBox = false;
      this.Controls.Add(this.chkDispConsole);
      this.Controls.Add(this.btnBack);
      this.Controls.Add(this.btnStart);
      this.Controls.Add(this.btnStop);
      this.Controls.Add(this.lblRun);
      this.Controls.Add(this.pgbRun);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximumSize = new System.Drawing.Size(249, 200);
      this.MinimumSize = new System.Drawing.Size(249, 200);
      this.Name = "RunForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Run ZAC";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ProgressBar pgbRun;
    private System.Windows.Forms.Label lblRun;
    private System.Windows.Forms.Button btnStop;
    private System.Windows.Forms.Button btnStart;
    private System.Windows.Forms.Button btnBack;
    private System.ComponentModel.BackgroundWorker wrkCalc;
    private System.Windows.Forms.CheckBox chkDispConsole;
  }
}
