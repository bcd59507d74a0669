namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem {
    partial class ListViewItemEditForm {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
            this.DefaultSetButton = new System.Windows.Forms.Button();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.PropertyLabel = new System.Windows.Forms.Label();
            this.MemberLabel = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.MemberPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.UpButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.MemberTree = new System.Windows.Forms.TreeView();
            this.CollapseButton = new System.Windows.Forms.Button();
            this.ExpandButton = new System.Windows.Forms.Button();
            this.SubAddButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DefaultSetButton
            // 
            this.DefaultSetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultSetButton.Enabled = false;
            this.DefaultSetButton.Location = new System.Drawing.Point(319, 284);
            this.DefaultSetButton.Name = "DefaultSetButton";
            this.DefaultSetButton.Size = new System.Drawing.Size(279, 23);
            this.DefaultSetButton.TabIndex = 33;
            this.DefaultSetButton.Text = "既定値に戻す";
            this.DefaultSetButton.UseVisualStyleBackColor = true;
            this.DefaultSetButton.Click += new System.EventHandler(this.DefaultSetButton_Click);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(14, 13);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(140, 12);
            this.DescriptionLabel.TabIndex = 17;
            this.DescriptionLabel.Text = "ListViewItemを追加します。";
            // 
            // DeleteButton
            // 
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Image = global::Alveria.Properties.Resources.Cross;
            this.DeleteButton.Location = new System.Drawing.Point(272, 168);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(32, 32);
            this.DeleteButton.TabIndex = 23;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.Enabled = false;
            this.DownButton.Image = global::Alveria.Properties.Resources.DownArrow;
            this.DownButton.Location = new System.Drawing.Point(272, 120);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(32, 32);
            this.DownButton.TabIndex = 22;
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // PropertyLabel
            // 
            this.PropertyLabel.AutoSize = true;
            this.PropertyLabel.Location = new System.Drawing.Point(322, 13);
            this.PropertyLabel.Name = "PropertyLabel";
            this.PropertyLabel.Size = new System.Drawing.Size(49, 12);
            this.PropertyLabel.TabIndex = 28;
            this.PropertyLabel.Text = "プロパティ";
            // 
            // MemberLabel
            // 
            this.MemberLabel.AutoSize = true;
            this.MemberLabel.Location = new System.Drawing.Point(14, 62);
            this.MemberLabel.Name = "MemberLabel";
            this.MemberLabel.Size = new System.Drawing.Size(42, 12);
            this.MemberLabel.TabIndex = 19;
            this.MemberLabel.Text = "メンバー";
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(523, 316);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 32;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(442, 316);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 31;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // MemberPropertyGrid
            // 
            this.MemberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberPropertyGrid.Location = new System.Drawing.Point(319, 32);
            this.MemberPropertyGrid.Name = "MemberPropertyGrid";
            this.MemberPropertyGrid.Size = new System.Drawing.Size(279, 246);
            this.MemberPropertyGrid.TabIndex = 30;
            this.MemberPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.MemberPropertyGrid_PropertyValueChanged);
            // 
            // UpButton
            // 
            this.UpButton.Enabled = false;
            this.UpButton.Image = global::Alveria.Properties.Resources.UpArrow;
            this.UpButton.Location = new System.Drawing.Point(272, 82);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(32, 32);
            this.UpButton.TabIndex = 21;
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(12, 32);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(124, 23);
            this.AddButton.TabIndex = 18;
            this.AddButton.Text = "アイテム追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // MemberTree
            // 
            this.MemberTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.MemberTree.HideSelection = false;
            this.MemberTree.Location = new System.Drawing.Point(12, 82);
            this.MemberTree.Name = "MemberTree";
            this.MemberTree.Size = new System.Drawing.Size(254, 196);
            this.MemberTree.TabIndex = 34;
            this.MemberTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MemberTree_AfterSelect);
            // 
            // CollapseButton
            // 
            this.CollapseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CollapseButton.Location = new System.Drawing.Point(12, 284);
            this.CollapseButton.Name = "CollapseButton";
            this.CollapseButton.Size = new System.Drawing.Size(124, 23);
            this.CollapseButton.TabIndex = 35;
            this.CollapseButton.Text = "すべて折りたたむ";
            this.CollapseButton.UseVisualStyleBackColor = true;
            this.CollapseButton.Click += new System.EventHandler(this.CollapseButton_Click);
            // 
            // ExpandButton
            // 
            this.ExpandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ExpandButton.Location = new System.Drawing.Point(142, 284);
            this.ExpandButton.Name = "ExpandButton";
            this.ExpandButton.Size = new System.Drawing.Size(124, 23);
            this.ExpandButton.TabIndex = 36;
            this.ExpandButton.Text = "すべて展開";
            this.ExpandButton.UseVisualStyleBackColor = true;
            this.ExpandButton.Click += new System.EventHandler(this.ExpandButton_Click);
            // 
            // SubAddButton
            // 
            this.SubAddButton.Enabled = false;
            this.SubAddButton.Location = new System.Drawing.Point(142, 32);
            this.SubAddButton.Name = "SubAddButton";
            this.SubAddButton.Size = new System.Drawing.Size(124, 23);
            this.SubAddButton.TabIndex = 37;
            this.SubAddButton.Text = "サブアイテム追加";
            this.SubAddButton.UseVisualStyleBackColor = true;
            this.SubAddButton.Click += new System.EventHandler(this.SubAddButton_Click);
            // 
            // ListViewItemEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 351);
            this.Controls.Add(this.SubAddButton);
            this.Controls.Add(this.CollapseButton);
            this.Controls.Add(this.ExpandButton);
            this.Controls.Add(this.MemberTree);
            this.Controls.Add(this.DefaultSetButton);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.DownButton);
            this.Controls.Add(this.PropertyLabel);
            this.Controls.Add(this.MemberLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.MemberPropertyGrid);
            this.Controls.Add(this.UpButton);
            this.Controls.Add(this.AddButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListViewItemEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ListViewItem エディター";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button DefaultSetButton;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button DownButton;
        private System.Windows.Forms.Label PropertyLabel;
        private System.Windows.Forms.Label MemberLabel;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.PropertyGrid MemberPropertyGrid;
        private System.Windows.Forms.Button UpButton;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.TreeView MemberTree;
        private System.Windows.Forms.Button CollapseButton;
        private System.Windows.Forms.Button ExpandButton;
        private System.Windows.Forms.Button SubAddButton;
    }
}
