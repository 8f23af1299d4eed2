namespace ZendaVik.Utils.ProductActivator.Interface
{
    partial class DeActivationForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeActivationForm));
            this.reflectionImage1 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.LblProductId = new DevComponents.DotNetBar.LabelX();
            this.TxtLicenseFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LblLicenseFile = new DevComponents.DotNetBar.LabelX();
            this.Btncancel = new System.Windows.Forms.Button();
            this.Btnok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // reflectionImage1
            // 
            this.reflectionImage1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.reflectionImage1.BackgroundStyle.Class = "";
            this.reflectionImage1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImage1.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImage1.Dock = System.Windows.Forms.DockStyle.Top;
            this.reflectionImage1.Image = ((System.Drawing.Image)(resources.GetObject("reflectionImage1.Image")));
            this.reflectionImage1.Location = new System.Drawing.Point(0, 0);
            this.reflectionImage1.Name = "reflectionImage1";
            this.reflectionImage1.ReflectionEnabled = false;
            this.reflectionImage1.Size = new System.Drawing.Size(486, 66);
            this.reflectionImage1.TabIndex = 0;
            this.reflectionImage1.TabStop = false;
            // 
            // LblProductId
            // 
            this.LblProductId.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LblProductId.BackgroundStyle.Class = "";
            this.LblProductId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblProductId.Location = new System.Drawing.Point(14, 72);
            this.LblProductId.Name = "LblProductId";
            this.LblProductId.Size = new System.Drawing.Size(458, 23);
            this.LblProductId.TabIndex = 1;
            this.LblProductId.Text = "为了确保软件能永久性和有效性应用，需要将软件进行登记：\r\n请把下边的请求激活码提交给开发商，开发商登记后将返回产品的使用许可证文件，拷入软件系统目录中并重启软件即可。";
            // 
            // TxtLicenseFile
            // 
            // 
            // 
            // 
            this.TxtLicenseFile.Border.Class = "TextBoxBorder";
            this.TxtLicenseFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TxtLicenseFile.Location = new System.Drawing.Point(82, 107);
            this.TxtLicenseFile.Name = "TxtLicenseFile";
            this.TxtLicenseFile.Size = new System.Drawing.Size(394, 20);
            this.TxtLicenseFile.TabIndex = 3;
            // 
            // LblLicenseFile
            // 
            this.LblLicenseFile.AutoSize = true;
            this.LblLicenseFile.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LblLicenseFile.BackgroundStyle.Class = "";
            this.LblLicenseFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblLicenseFile.Location = new System.Drawing.Point(14, 110);
            this.LblLicenseFile.Name = "LblLicenseFile";
            this.LblLicenseFile.Size = new System.Drawing.Size(73, 15);
            this.LblLicenseFile.TabIndex = 2;
            this.LblLicenseFile.Text = "licence key";
            // 
            // Btncancel
            // 
            this.Btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btncancel.Location = new System.Drawing.Point(397, 150);
            this.Btncancel.Name = "Btncancel";
            this.Btncancel.Size = new System.Drawing.Size(75, 23);
            this.Btncancel.TabIndex = 5;
            this.Btncancel.Text = "退出软件";
            this.Btncancel.UseVisualStyleBackColor = true;
            this.Btncancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // Btnok
            // 
            this.Btnok.Location = new System.Drawing.Point(318, 150);
            this.Btnok.Name = "Btnok";
            this.Btnok.Size = new System.Drawing.Size(75, 23);
            this.Btnok.TabIndex = 4;
            this.Btnok.Text = "验证激活";
            this.Btnok.UseVisualStyleBackColor = true;
            this.Btnok.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // DeActivationForm
            // 
            this.AcceptButton = this.Btnok;
            this.BackgroundImage = global::AssemblyMetadata.ImageResources.BackGround;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.Btncancel;
            this.ClientSize = new System.Drawing.Size(486, 183);
            this.Controls.Add(this.Btncancel);
            this.Controls.Add(this.Btnok);
            this.Controls.Add(this.TxtLicenseFile);
            this.Controls.Add(this.LblProductId);
            this.Controls.Add(this.reflectionImage1);
            this.Controls.Add(this.LblLicenseFile);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeActivationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "激活产品使用权限";
            this.Shown += new System.EventHandler(this.ActivatorForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage1;
        private DevComponents.DotNetBar.LabelX LblProductId;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtLicenseFile;
        private DevComponents.DotNetBar.LabelX LblLicenseFile;
        private System.Windows.Forms.Button Btncancel;
        private System.Windows.Forms.Button Btnok;
    }
}
