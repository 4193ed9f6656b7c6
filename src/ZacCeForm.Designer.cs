namespace ZacCe
{
  partial class ZacCeForm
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
      this.lstRun = new System.Windows.Forms.ListBox();
      this.btnData = new System.Windows.Forms.Button();
      this.btnRun = new System.Windows.Forms.Button();
      this.btnImport = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lstRun
      // 
      this.lstRun.FormattingEnabled = true;
      this.lstRun.HorizontalScrollbar = true;
      this.lstRun.ItemHeight = 12;
      this.lstRun.Location = new System.Drawing.Point(12, 12);
      this.lstRun.Name = "lstRun";
      this.lstRun.Size = new System.Drawing.Size(460, 196);
      this.lstRun.TabIndex = 0;
      // 
      // btnData
      // 
      this.btnData.Location = new System.Drawing.Point(12, 220);
      this.btnData.Name = "btnData";
      this.btnData.Size = new System.Drawing.Size(80, 27);
      this.btnData.TabIndex = 1;
      this.btnData.Text = "計算条件";
      this.btnData.UseVisualStyleBackColor = true;
      this.btnData.Click += new System.EventHandler(this.btnData_Click);
      // 
      // btnRun
      // 
      this.btnRun.Location = new System.Drawing.Point(98, 220);
      this.btnRun.Name = "btnRun";
      this.btnRun.Size = new System.Drawing.Size(80, 27);
      this.btnRun.TabIndex = 2;
      this.btnRun.Text = "計算実行";
      this.btnRun.UseVisualStyleBackColor = true;
      this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
      // 
      // btnImport
      // 
      this.btnImport.Location = new System.Drawing.Point(184, 220);
      this.btnImport.Name = "btnImport";
      this.btnImport.Size = new System.Drawing.Size(150, 27);
      this.btnImport.TabIndex = 3;
      this.btnImport.Text = "時間依存ファイルの読込";
      this.btnImport.UseVisualStyleBackColor = true;
      this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(392, 220);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(80, 27);
      this.btnClose.TabIndex = 4;
      this.btnClose.Text = "閉じる";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // ZacCeForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(484, 259);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnImport);
      this.Controls.Add(this.btnRun);
      this.Controls.Add(this.btnData);
      this.Controls.Add(this.lstRun);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "ZacCeForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ZAC-CE";
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ListBox lstRun;
    private System.Windows.Forms.Button btnData;
    private System.Windows.Forms.Button btnRun;
    private System.Windows.Forms.Button btnImport;
    private System.Windows.Forms.Button btnClose;
  }
}
