/*
 * Lists users, joined with their company and department names, in a grid filtered by the name box.
 * The constructor and the search button both call FillGrid, which opens an Access, runs the LIKE
 * query and binds the returned DataTable. The add and edit buttons show a USER_Add owned by this
 * form; for an edit they pass the selected row's USER_ID and USER_NAME.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FypSystem.Common;
using FypSystem.DBManager;

namespace WinFormApp
{
	/// <summary>
	/// Main window: lists users, searches them by name and opens USER_Add to add or edit one
	/// </summary>
	public class USER_Search : Form
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="USER_Search"/> class and lists all users
		/// </summary>
		public USER_Search()
		{
			InitializeComponent();
			// A missing fypAppName key gives null, so the title just ends with " - ".
			this.Text += " - " + WebPage.GetConfig("fypAppName");
			// With column generation off, the grid shows only the five designer columns, matched
			// to query columns by DataPropertyName.
			grid_USER.AutoGenerateColumns = false;
			FillGrid();
		}
		#endregion

		#region Data Loading
		/// <summary>
		/// Fills the grid with the users whose name contains the text of the name box
		/// </summary>
		public void FillGrid()
		{
			// Each fill opens and disposes its own connection; the bound DataTable keeps its rows
			// after the connection closes.
			using(Access dbManager = new Access())
			{
				//定义SQL语句
				string strsql = "select u.[USER_ID], u.[USER_NAME], u.[USER_BIRTHDAY], c.[COMPANY_NAME], d.[DEPARTMENT_NAME]"
					+ " from ([USER] u left join [COMPANY] c on u.[USER_COMPANY] = c.[COMPANY_ID])"
					+ " left join [DEPARTMENT] d on u.[USER_DEPT] = d.[DEPARTMENT_ID]"
					+ " where u.[USER_NAME] like @USER_NAME order by u.[USER_ID]";
				//参数化查询
				System.Data.OleDb.OleDbParameter[] parm={
									new System.Data.OleDb.OleDbParameter("@USER_NAME","%"+USER_NAME.Text+"%")
											};
				// The text is wrapped in %, so names containing it anywhere match; an empty box
				// gives "%%", which lists every user whose name is not NULL.
				grid_USER.DataSource = dbManager.GetDataTable(strsql,parm);
			}
		}
		#endregion

		#region Event Handlers
		private void btn_Search_Click(object sender, System.EventArgs e)
		{
			FillGrid();
		}

		private void btn_Add_Click(object sender, System.EventArgs e)
		{
			new USER_Add().Show(this);
		}

		private void btn_Edit_Click(object sender, System.EventArgs e)
		{
			// CurrentRow is null when the grid has no rows, so Edit then does nothing.
			if(grid_USER.CurrentRow == null)
			{
				return;
			}
			// The grid is bound to a DataTable, so each bound item is a DataRowView indexed by
			// query column name.
			DataRowView row = (DataRowView)grid_USER.CurrentRow.DataBoundItem;
			// Show(this) opens the form without blocking, with this window as its owner.
			new USER_Add(row["USER_ID"].ToString(), row["USER_NAME"].ToString()).Show(this);
		}
		#endregion

		#region Designer Generated Code
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
		}
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
		/// </summary>
        private void InitializeComponent()
        {
            this.label_USER_NAME = new System.Windows.Forms.Label();
            this.USER_NAME = new System.Windows.Forms.TextBox();
            this.btn_Search = new System.Windows.Forms.Button();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.grid_USER = new System.Windows.Forms.DataGridView();
            this.col_USER_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_USER_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_USER_BIRTHDAY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_COMPANY_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_DEPARTMENT_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid_USER)).BeginInit();
            this.SuspendLayout();
            // 
            // label_USER_NAME
            // 
            this.label_USER_NAME.AutoSize = true;
            this.label_USER_NAME.Location = new System.Drawing.Point(12, 17);
            this.label_USER_NAME.Name = "label_USER_NAME";
            this.label_USER_NAME.Size = new System.Drawing.Size(41, 12);
            this.label_USER_NAME.TabIndex = 0;
            this.label_USER_NAME.Text = "姓名";
            // 
            // USER_NAME
            // 
            this.USER_NAME.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.USER_NAME.Location = new System.Drawing.Point(59, 13);
            this.USER_NAME.Name = "USER_NAME";
            this.USER_NAME.Size = new System.Drawing.Size(300, 21);
            this.USER_NAME.TabIndex = 1;
            // 
            // btn_Search
            // 
            this.btn_Search.Location = new System.Drawing.Point(365, 12);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(75, 23);
            this.btn_Search.TabIndex = 2;
            this.btn_Search.Text = "查询";
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_Add.Location = new System.Drawing.Point(504, 12);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(75, 23);
            this.btn_Add.TabIndex = 3;
            this.btn_Add.Text = "新增";
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_Edit.Location = new System.Drawing.Point(585, 12);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(75, 23);
            this.btn_Edit.TabIndex = 4;
            this.btn_Edit.Text = "修改";
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // grid_USER
            // 
            this.grid_USER.AllowUserToAddRows = false;
            this.grid_USER.AllowUserToDeleteRows = false;
            this.grid_USER.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.grid_USER.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_USER_ID,
            this.col_USER_NAME,
            this.col_USER_BIRTHDAY,
            this.col_COMPANY_NAME,
            this.col_DEPARTMENT_NAME});
            this.grid_USER.Location = new System.Drawing.Point(12, 41);
            this.grid_USER.MultiSelect = false;
            this.grid_USER.Name = "grid_USER";
            this.grid_USER.ReadOnly = true;
            this.grid_USER.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_USER.Size = new System.Drawing.Size(648, 340);
            this.grid_USER.TabIndex = 5;
            // 
            // col_USER_ID
            // 
            this.col_USER_ID.DataPropertyName = "USER_ID";
            this.col_USER_ID.HeaderText = "编号";
            this.col_USER_ID.Name = "col_USER_ID";
            // 
            // col_USER_NAME
            // 
            this.col_USER_NAME.DataPropertyName = "USER_NAME";
            this.col_USER_NAME.HeaderText = "姓名";
            this.col_USER_NAME.Name = "col_USER_NAME";
            // 
            // col_USER_BIRTHDAY
            // 
            this.col_USER_BIRTHDAY.DataPropertyName = "USER_BIRTHDAY";
            this.col_USER_BIRTHDAY.HeaderText = "生日";
            this.col_USER_BIRTHDAY.Name = "col_USER_BIRTHDAY";
            // 
            // col_COMPANY_NAME
            // 
            this.col_COMPANY_NAME.DataPropertyName = "COMPANY_NAME";
            this.col_COMPANY_NAME.HeaderText = "公司";
            this.col_COMPANY_NAME.Name = "col_COMPANY_NAME";
            // 
            // col_DEPARTMENT_NAME
            // 
            this.col_DEPARTMENT_NAME.DataPropertyName = "DEPARTMENT_NAME";
            this.col_DEPARTMENT_NAME.HeaderText = "部门";
            this.col_DEPARTMENT_NAME.Name = "col_DEPARTMENT_NAME";
            // 
            // USER_Search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 393);
            this.Controls.Add(this.label_USER_NAME);
            this.Controls.Add(this.USER_NAME);
            this.Controls.Add(this.btn_Search);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.btn_Edit);
            this.Controls.Add(this.grid_USER);
            this.Name = "USER_Search";
            this.Text = "用户管理";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.grid_USER)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

		#region Private Members
		/// <summary>Label for the name box</summary>
		private System.Windows.Forms.Label label_USER_NAME;
		/// <summary>Name to search for</summary>
		private System.Windows.Forms.TextBox USER_NAME;
		/// <summary>Search button</summary>
		private System.Windows.Forms.Button btn_Search;
		/// <summary>Button that opens USER_Add to add a user</summary>
		private System.Windows.Forms.Button btn_Add;
		/// <summary>Button that opens USER_Add for the selected user</summary>
		private System.Windows.Forms.Button btn_Edit;
		/// <summary>Grid of users</summary>
		private System.Windows.Forms.DataGridView grid_USER;
		/// <summary>
		/// Column order here is display order; DataPropertyName, not Name, links each column to a
		/// field of the query.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn col_USER_ID;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_USER_NAME;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_USER_BIRTHDAY;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_COMPANY_NAME;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_DEPARTMENT_NAME;
		#endregion
	}
}
