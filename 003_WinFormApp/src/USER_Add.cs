/*
 * Lets a user add a new USER row or edit an existing one. The two-argument constructor records the
 * row's ID and name before Initialize builds the controls, fills the company list and, in edit
 * mode, reads the row and copies its columns into the controls. Each field has a CheckInputData_
 * method that sets or clears an ErrorProvider message on its label. Validated events run these one
 * field at a time, and SaveData runs them all before inserting or updating. A successful save
 * refreshes the owning USER_Search grid and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FypSystem;
using FypSystem.Common;
using FypSystem.DBManager;

namespace WinFormApp
{
	/// <summary>
	/// Form for adding or editing user information
	/// </summary>
	public class USER_Add : Form
	{
		#region Internal State
		/// <summary>
		/// Flag indicating whether this form is in edit mode
		/// </summary>
		private bool bIsEdit = false;
		
		/// <summary>
		/// The user ID being edited (if in edit mode)
		/// </summary>
		private string strReq_USER_ID = "";
		
		/// <summary>
		/// The user name being edited (if in edit mode)
		/// </summary>
		private string strReq_USER_NAME = "";
		#endregion
		
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="USER_Add"/> class for adding a new user
		/// </summary>
		public USER_Add()
		{
			// Add mode: bIsEdit stays false, so Initialize skips the record lookup and the
			// controls keep their defaults.
			Initialize();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="USER_Add"/> class for editing an existing user
		/// </summary>
		/// <param name="strUSER_ID">The ID of the user to edit</param>
		/// <param name="strUSER_NAME">The name of the user to edit</param>
		public USER_Add(string strUSER_ID, string strUSER_NAME)
		{
			// The edit state is set before Initialize because Initialize reads bIsEdit and
			// GetRecordData reads both key fields.
			bIsEdit = true;
			strReq_USER_ID = DBString.ConvertInSql(strUSER_ID);
			strReq_USER_NAME = strUSER_NAME;
			Initialize();
		}
		#endregion
		
		#region Data Loading
		/// <summary>
		/// Gets the record data for the specified user
		/// </summary>
		/// <param name="dbManager">Database manager instance</param>
		/// <returns>Sorted item containing user record data</returns>
		private SortedItem GetRecordData(Access dbManager)
		{
			// In add mode the empty item is returned without querying.
			SortedItem item = new SortedItem();
			if(bIsEdit)
			{
				//定义SQL语句
				string strsql="select * from [USER] where [USER_ID] = @USER_ID and [USER_NAME] = @USER_NAME";
				//参数化查询
				System.Data.OleDb.OleDbParameter[] parm={
									new System.Data.OleDb.OleDbParameter("@USER_ID",strReq_USER_ID),
									new System.Data.OleDb.OleDbParameter("@USER_NAME",strReq_USER_NAME)
											};
				// OleDb binds parameters by position, so the array order must match the order in
				// which the placeholders appear in the SQL.
				item = dbManager.Read(strsql,parm);
			}
			return item;
		}
		#endregion
		
		#region UI Initialization
		/// <summary>
		/// Initializes the user interface components and data
		/// </summary>
        private void Initialize()
        {
			// The designer controls must exist before any of the steps below touch them.
			InitializeComponent();
			this.Text += " - " + WebPage.GetConfig("fypAppName");
			// Defaults the picker to the current time; in edit mode it is overwritten only when
			// the stored birthday is non-empty.
			USER_BIRTHDAY.Value = DateTime.Now;
			//创建操作对象
			Access dbManager = new Access();
			// The finally disposes the connection even if filling the lists throws; that exception
			// is not caught here and leaves the constructor.
			try
			{
				//查询字段
				string fieldName = "[COMPANY_NAME], [COMPANY_ID]";
				//数据表SQL
				string tableName = "select "+fieldName+" from [COMPANY]";
				//对ListControl控件筛选数据
				dbManager.FillListControl(USER_COMPANY,tableName,"COMPANY_NAME","COMPANY_ID","--请选择--","");
				if(bIsEdit)
				{
					// The designer caption is 保存; edit mode replaces it with 修改.
					btn_Submit.Text = "修改";
					SortedItem item = GetRecordData(dbManager);
					// An empty item means no row matched both the ID and the name.
					if(item.Count > 0)
					{
						// This catch covers only copying the columns, so a missing key or a bad
						// date is shown in a message box and the form still opens.
						try
						{
							// Departments for the stored company are loaded before
							// USER_DEPT.SelectedValue is set below, so the stored department is
							// present in the list.
							if(item.ContainsKey("USER_COMPANY") && item["USER_COMPANY"].ToString().Length > 0)
							{
								string con = "";
								con = " Where [COMPANY_ID]=" + item["USER_COMPANY"].ToString()+"";
								string tn = "select [DEPARTMENT_NAME], [DEPARTMENT_ID] from [DEPARTMENT] "+con;
								dbManager.FillListControl(USER_DEPT,tn,"DEPARTMENT_NAME","DEPARTMENT_ID","--请选择--","");
							}
							
							//用户名 TextBox控件对应没默认值
							USER_NAME.Text = item["USER_NAME"].ToString();
							//密码 TextBox控件对应没默认值
							USER_PWD.Text = item["USER_PWD"].ToString();
							//生日 DateTimePicker控件
							if(item["USER_BIRTHDAY"].ToString().Length > 0)
							{
								// Formatted with the same pattern as the picker's CustomFormat, so
								// the picker accepts the text.
								USER_BIRTHDAY.Text = item["USER_BIRTHDAY"].FormatDateTime("yyyy-MM-dd HH:mm:ss");
							}
							//相片 TextBox控件对应没默认值
							USER_PHOTO.Text = item["USER_PHOTO"].ToString();
							//公司 ComboBox控件
							USER_COMPANY.SelectedValue =  item["USER_COMPANY"].ToString();
							//部门 ComboBox控件
							USER_DEPT.SelectedValue = item["USER_DEPT"].ToString();
							//用户信息 TextBox控件对应没默认值
							USER_INFO.Text = item["USER_INFO"].ToString();
						}
						catch(Exception ee)
						{
							//消息提示
							MessageBox.Show(ee.Message, "出错提示：");
						}
					}
					else
					{
						// The form still opens, with empty fields.
						MessageBox.Show("未找到指定记录！", "出错提示：");
					}
				}
			}
			finally
			{
				if(dbManager!=null)
				{dbManager.Dispose();}
			}
        }
		#endregion
		
		#region Validation Methods
		/// <summary>
		/// Saves the data when the submit button is clicked
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">Event arguments</param>
		private void btn_Submit_Click(object sender, System.EventArgs e)
		{
			// All validation and error messages are handled inside SaveData.
			SaveData();
		}

		/// <summary>
		/// Validates the user name input when it loses focus
		/// </summary>
		/// <param name="sender">The sender object</param>
		/// <param name="e">Event arguments</param>
		private void USER_NAME_Validated(object sender, System.EventArgs e)
		{
			// Its bool result is ignored here; the only effect is the error icon on the label.
			CheckInputData_USER_NAME();
		}

		/// <summary>
		/// An empty name sets two messages in turn; SetError replaces the first, so the range
		/// message is the one shown.
		/// </summary>
		private bool CheckInputData_USER_NAME()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_NAME,"");
			//取出输入的 姓名 值
			string v = this.USER_NAME.Text;
			//检验不为空值
			if(v.Length == 0)
			{
				errorProvider.SetError(label_USER_NAME,"不允许为空值");
				bResult = false;
			}
			// The upper bound matches the text box's MaxLength of 200.
			if(v.Length < 1 || v.Length > 200)
			{
				errorProvider.SetError(label_USER_NAME,"所输入 [姓名] 的内容有误："+"值必须为1-200个字符");
				bResult = false;
			}
			return bResult;
		}

		private void USER_PWD_Validated(object sender, System.EventArgs e)
		{
			CheckInputData_USER_PWD();
		}

		private bool CheckInputData_USER_PWD()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_PWD,"");
			//取出输入的 密码 值
			string v = this.USER_PWD.Text;
			// Only the upper bound of 50, which matches MaxLength, can reject a value.
			if(v.Length < 0 || v.Length > 50)
			{
				errorProvider.SetError(label_USER_PWD,"所输入 [密码] 的内容有误："+"值必须为0-50个字符");
				bResult = false;
			}
			return bResult;
		}

		private void USER_BIRTHDAY_Validated(object sender, System.EventArgs e)
		{
			CheckInputData_USER_BIRTHDAY();
		}

		/// <summary>
		/// Checks the picker's displayed text, not its Value.
		/// </summary>
		private bool CheckInputData_USER_BIRTHDAY()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_BIRTHDAY,"");
			//取出输入的 生日 值
			string v = this.USER_BIRTHDAY.Text;
			// The picker's format yyyy-MM-dd HH:mm:ss gives 19 characters, within the 23 allowed.
			if(v.Length < 0 || v.Length > 23)
			{
				errorProvider.SetError(label_USER_BIRTHDAY,"所输入 [生日] 的内容有误："+"值必须为0-23个字符");
				bResult = false;
			}
			//日期有多种格式
			if(!RegExp.RegCheck(@"^(\d{4}[\-/]?\d{1,2}[\-/]?\d{1,2})([ ])(\d{1,2}[:]?\d{1,2}[:]?\d{1,2})|(\d{4}[\-/]?\d{1,2}[\-/]?\d{1,2})|(\d{1,2}[:]?\d{1,2}[:]?\d{1,2})$",v))
			{
				// Text such as 2020-01-05 08:30:00 matches the date-plus-time alternative; date
				// only or time only also pass.
				errorProvider.SetError(label_USER_BIRTHDAY,"所输入 [生日] 的内容有误："+"仅日期/时间");
				bResult = false;
			}		return bResult;
		}

		private void USER_PHOTO_Validated(object sender, System.EventArgs e)
		{
			CheckInputData_USER_PHOTO();
		}

		private bool CheckInputData_USER_PHOTO()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_PHOTO,"");
			//取出输入的 相片 值
			string v = this.USER_PHOTO.Text;
			// The limit of 65535 matches the text box's MaxLength.
			if(v.Length < 0 || v.Length > 65535)
			{
				errorProvider.SetError(label_USER_PHOTO,"所输入 [相片] 的内容有误："+"值必须为0-65535个字符");
				bResult = false;
			}
			return bResult;
		}

		private void USER_COMPANY_Validated(object sender, System.EventArgs e)
		{
			CheckInputData_USER_COMPANY();
		}

		/// <summary>
		/// The combo's selected value is checked, not its visible name.
		/// </summary>
		private bool CheckInputData_USER_COMPANY()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_COMPANY,"");
			//取出输入的 公司 值
			string v = "";
			// With no selection v stays empty, and the digit pattern below then rejects it, so a
			// company is in effect required.
			if (this.USER_COMPANY.SelectedValue != null) {
				v = this.USER_COMPANY.SelectedValue.ToString();
			}
			// An 11-digit value such as 12345678901 exceeds the 10-character limit.
			if(v.Length < 0 || v.Length > 10)
			{
				errorProvider.SetError(label_USER_COMPANY,"所输入 [公司] 的内容有误："+"值必须为0-10个字符");
				bResult = false;
			}
			// The value must be one or more digits; an empty value fails here.
			if(!RegExp.RegCheck(@"^[\d]+$",v))
			{
				errorProvider.SetError(label_USER_COMPANY,"所输入 [公司] 的内容有误："+"仅允许整数");
				bResult = false;
			}		return bResult;
		}

		private void USER_DEPT_Validated(object sender, System.EventArgs e)
		{
			CheckInputData_USER_DEPT();
		}

		/// <summary>
		/// Same rules as the company check, applied to the department combo.
		/// </summary>
		private bool CheckInputData_USER_DEPT()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_DEPT,"");
			//取出输入的 部门 值
			string v = "";
			if (this.USER_DEPT.SelectedValue != null) {
				v = this.USER_DEPT.SelectedValue.ToString();
			}
			if(v.Length < 0 || v.Length > 10)
			{
				errorProvider.SetError(label_USER_DEPT,"所输入 [部门] 的内容有误："+"值必须为0-10个字符");
				bResult = false;
			}
			if(!RegExp.RegCheck(@"^[\d]+$",v))
			{
				errorProvider.SetError(label_USER_DEPT,"所输入 [部门] 的内容有误："+"仅允许整数");
				bResult = false;
			}		return bResult;
		}

		private void USER_INFO_Validated(object sender, System.EventArgs e)
		{
			CheckInputData_USER_INFO();
		}

		private bool CheckInputData_USER_INFO()
		{
			bool bResult = true;
			//清空错误提示
			errorProvider.SetError(label_USER_INFO,"");
			//取出输入的 用户信息 值
			string v = this.USER_INFO.Text;
			// The limit of 65535 matches the text box's MaxLength.
			if(v.Length < 0 || v.Length > 65535)
			{
				errorProvider.SetError(label_USER_INFO,"所输入 [用户信息] 的内容有误："+"值必须为0-65535个字符");
				bResult = false;
			}
			return bResult;
		}

        private bool CheckInputData()
        {
            // Because && short-circuits, checking stops at the first invalid field, and the fields
            // after it get no new error message on this pass.
            return CheckInputData_USER_NAME() &&
                CheckInputData_USER_PWD() &&
                CheckInputData_USER_BIRTHDAY() &&
                CheckInputData_USER_PHOTO() &&
                CheckInputData_USER_COMPANY() &&
                CheckInputData_USER_DEPT() &&
                CheckInputData_USER_INFO();
        }
		#endregion
		
		#region Save Operations
		/// <summary>
		/// Saves the new user data or updates existing user data in the database
		/// </summary>
        private void SaveData()
        {
            // bResult becomes true only after the insert or update completes, and it alone decides
            // whether the form closes.
            bool bResult = false;
            string tip = "";
			//检验输入
            if (CheckInputData())
            {
				// The using block disposes the connection whether the save succeeds or throws.
				using(Access dbManager = new Access())
				{
					try
					{
						// Keys are column names, the same ones Initialize reads back in edit mode.
						SortedItem item = new SortedItem();
						//用户名
						item["USER_NAME"] = USER_NAME.Text;
						//密码
						item["USER_PWD"] = USER_PWD.Text;
						//生日
						item["USER_BIRTHDAY"] = USER_BIRTHDAY.Text;
						//相片
						item["USER_PHOTO"] = USER_PHOTO.Text;
						//公司
						item["USER_COMPANY"] = USER_COMPANY.SelectedValue;
						//部门
						item["USER_DEPT"] = USER_DEPT.SelectedValue;
						//用户信息
						item["USER_INFO"] = USER_INFO.Text;
						//检查新增或编辑状态
						if(bIsEdit)
						{
							// Parsing as a long keeps the ID numeric before it is joined into the
							// condition; a non-numeric ID throws, and the catch below shows it.
							string userId = long.Parse(strReq_USER_ID, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
							// The condition uses the name the form was opened with, not the edited
							// text, so renaming the user still matches the original row.
							dbManager.Update(item,"USER","[USER_ID] = "+userId+" and [USER_NAME] = '"+DBString.ConvertInSql(strReq_USER_NAME)+"'");
						}
						else
						{
							dbManager.Insert(item,"USER");
						}
						tip = "保存数据成功";
						//返回成功
							bResult = true;
					}
					catch(Exception e)
					{
						// The exception is shown to the user, and bResult stays false so the form
						// stays open.
						tip = "保存数据时出错：" + e.Message;
					}
				}
            }
            else
            {
                tip = "输入信息不正确";
            }
            // Every path above sets tip, so a message box appears on success as well as on
            // failure.
            if (tip.Length > 0)
            {
                //输出提示
                MessageBox.Show(tip, "出错提示：");
            }
            // The cast needs the form to have been shown with a USER_Search owner.
            if (bResult)
            {
                ((USER_Search)Owner).FillGrid();
                this.Close();
            }
		}
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Handles the selection change event for user company dropdown.
		/// Updates the department dropdown based on selected company.
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event arguments</param>
		private void USER_COMPANY_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads the department list for the newly chosen company when the selected value is
			// non-empty.
			if(USER_COMPANY.SelectedValue.ToString().Length > 0)
			{
				using(Access dbManager = new Access())
				{
					string con = "";
					// The company ID is joined into the WHERE clause as a bare number.
					con = " Where [COMPANY_ID]=" + USER_COMPANY.SelectedValue + "";
					string sql = "select [DEPARTMENT_NAME], [DEPARTMENT_ID] from [DEPARTMENT] "+con;
					dbManager.FillListControl(USER_DEPT,sql,"DEPARTMENT_NAME","DEPARTMENT_ID","--请选择--","");
				}
			}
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
            // components holds the ErrorProvider and ToolTip, which were created with it in
            // InitializeComponent.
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
            this.panel_Main = new System.Windows.Forms.Panel();
            this.btn_Submit = new System.Windows.Forms.Button();
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label_USER_NAME = new System.Windows.Forms.Label();
            this.USER_NAME = new System.Windows.Forms.TextBox();
            this.label_USER_PWD = new System.Windows.Forms.Label();
            this.USER_PWD = new System.Windows.Forms.TextBox();
            this.label_USER_BIRTHDAY = new System.Windows.Forms.Label();
            this.USER_BIRTHDAY = new System.Windows.Forms.DateTimePicker();
            this.label_USER_PHOTO = new System.Windows.Forms.Label();
            this.USER_PHOTO = new System.Windows.Forms.TextBox();
            this.label_USER_COMPANY = new System.Windows.Forms.Label();
            this.USER_COMPANY = new System.Windows.Forms.ComboBox();
            this.label_USER_DEPT = new System.Windows.Forms.Label();
            this.USER_DEPT = new System.Windows.Forms.ComboBox();
            this.label_USER_INFO = new System.Windows.Forms.Label();
            this.USER_INFO = new System.Windows.Forms.TextBox();
            this.panel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.panel_Main.AutoScroll = true;
            this.panel_Main.Controls.Add(this.label_USER_NAME);
            this.panel_Main.Controls.Add(this.USER_NAME);
            this.panel_Main.Controls.Add(this.label_USER_PWD);
            this.panel_Main.Controls.Add(this.USER_PWD);
            this.panel_Main.Controls.Add(this.label_USER_BIRTHDAY);
            this.panel_Main.Controls.Add(this.USER_BIRTHDAY);
            this.panel_Main.Controls.Add(this.label_USER_PHOTO);
            this.panel_Main.Controls.Add(this.USER_PHOTO);
            this.panel_Main.Controls.Add(this.label_USER_COMPANY);
            this.panel_Main.Controls.Add(this.USER_COMPANY);
            this.panel_Main.Controls.Add(this.label_USER_DEPT);
            this.panel_Main.Controls.Add(this.USER_DEPT);
            this.panel_Main.Controls.Add(this.label_USER_INFO);
            this.panel_Main.Controls.Add(this.USER_INFO);
            this.panel_Main.Controls.Add(this.btn_Submit);
            this.panel_Main.Location = new System.Drawing.Point(12, 12);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(648, 216);
            this.panel_Main.TabIndex = 0;
            // 
            // label_USER_NAME
            // 
            this.label_USER_NAME.AutoSize = true;
            this.label_USER_NAME.Location = new System.Drawing.Point(3, 9);
            this.label_USER_NAME.Name = "label_USER_NAME";
            this.label_USER_NAME.Size = new System.Drawing.Size(41, 12);
            this.label_USER_NAME.TabIndex = 0;
            this.label_USER_NAME.Text = "姓名";
            // 
            // USER_NAME
            // 
            this.USER_NAME.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_NAME.Location = new System.Drawing.Point(80, 4);
            this.USER_NAME.Name = "USER_NAME";
            this.USER_NAME.TabIndex = 1;
            this.USER_NAME.Size = new System.Drawing.Size(565, 21);
            this.USER_NAME.Validated += new System.EventHandler(this.USER_NAME_Validated);
            this.USER_NAME.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.USER_NAME.MaxLength = 200;
            // 
            // label_USER_PWD
            // 
            this.label_USER_PWD.AutoSize = true;
            this.label_USER_PWD.Location = new System.Drawing.Point(3, 36);
            this.label_USER_PWD.Name = "label_USER_PWD";
            this.label_USER_PWD.Size = new System.Drawing.Size(41, 12);
            this.label_USER_PWD.TabIndex = 0;
            this.label_USER_PWD.Text = "密码";
            // 
            // USER_PWD
            // 
            this.USER_PWD.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_PWD.Location = new System.Drawing.Point(80, 31);
            this.USER_PWD.Name = "USER_PWD";
            this.USER_PWD.TabIndex = 2;
            this.USER_PWD.Size = new System.Drawing.Size(565, 21);
            this.USER_PWD.Validated += new System.EventHandler(this.USER_PWD_Validated);
            this.USER_PWD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.USER_PWD.MaxLength = 50;
            this.USER_PWD.PasswordChar = '*';
            // 
            // label_USER_BIRTHDAY
            // 
            this.label_USER_BIRTHDAY.AutoSize = true;
            this.label_USER_BIRTHDAY.Location = new System.Drawing.Point(3, 63);
            this.label_USER_BIRTHDAY.Name = "label_USER_BIRTHDAY";
            this.label_USER_BIRTHDAY.Size = new System.Drawing.Size(41, 12);
            this.label_USER_BIRTHDAY.TabIndex = 0;
            this.label_USER_BIRTHDAY.Text = "生日";
            // 
            // USER_BIRTHDAY
            // 
            this.USER_BIRTHDAY.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_BIRTHDAY.Location = new System.Drawing.Point(80, 58);
            this.USER_BIRTHDAY.Name = "USER_BIRTHDAY";
            this.USER_BIRTHDAY.TabIndex = 3;
            this.USER_BIRTHDAY.Size = new System.Drawing.Size(565, 21);
            this.USER_BIRTHDAY.Validated += new System.EventHandler(this.USER_BIRTHDAY_Validated);
            this.USER_BIRTHDAY.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.USER_BIRTHDAY.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // 
            // label_USER_PHOTO
            // 
            this.label_USER_PHOTO.AutoSize = true;
            this.label_USER_PHOTO.Location = new System.Drawing.Point(3, 90);
            this.label_USER_PHOTO.Name = "label_USER_PHOTO";
            this.label_USER_PHOTO.Size = new System.Drawing.Size(41, 12);
            this.label_USER_PHOTO.TabIndex = 0;
            this.label_USER_PHOTO.Text = "相片";
            // 
            // USER_PHOTO
            // 
            this.USER_PHOTO.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_PHOTO.Location = new System.Drawing.Point(80, 85);
            this.USER_PHOTO.Name = "USER_PHOTO";
            this.USER_PHOTO.TabIndex = 4;
            this.USER_PHOTO.Size = new System.Drawing.Size(565, 21);
            this.USER_PHOTO.Validated += new System.EventHandler(this.USER_PHOTO_Validated);
            this.USER_PHOTO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.USER_PHOTO.MaxLength = 65535;
            this.USER_PHOTO.Multiline = true;
            // 
            // label_USER_COMPANY
            // 
            this.label_USER_COMPANY.AutoSize = true;
            this.label_USER_COMPANY.Location = new System.Drawing.Point(3, 117);
            this.label_USER_COMPANY.Name = "label_USER_COMPANY";
            this.label_USER_COMPANY.Size = new System.Drawing.Size(41, 12);
            this.label_USER_COMPANY.TabIndex = 0;
            this.label_USER_COMPANY.Text = "公司";
            // 
            // USER_COMPANY
            // 
            this.USER_COMPANY.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_COMPANY.Location = new System.Drawing.Point(80, 112);
            this.USER_COMPANY.Name = "USER_COMPANY";
            this.USER_COMPANY.TabIndex = 5;
            this.USER_COMPANY.Size = new System.Drawing.Size(565, 21);
            this.USER_COMPANY.Validated += new System.EventHandler(this.USER_COMPANY_Validated);
            this.USER_COMPANY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.USER_COMPANY.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.USER_COMPANY.FormattingEnabled = true;
            this.USER_COMPANY.SelectedIndexChanged += new System.EventHandler(this.USER_COMPANY_SelectedIndexChanged);
            // 
            // label_USER_DEPT
            // 
            this.label_USER_DEPT.AutoSize = true;
            this.label_USER_DEPT.Location = new System.Drawing.Point(3, 144);
            this.label_USER_DEPT.Name = "label_USER_DEPT";
            this.label_USER_DEPT.Size = new System.Drawing.Size(41, 12);
            this.label_USER_DEPT.TabIndex = 0;
            this.label_USER_DEPT.Text = "部门";
            // 
            // USER_DEPT
            // 
            this.USER_DEPT.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_DEPT.Location = new System.Drawing.Point(80, 139);
            this.USER_DEPT.Name = "USER_DEPT";
            this.USER_DEPT.TabIndex = 6;
            this.USER_DEPT.Size = new System.Drawing.Size(565, 21);
            this.USER_DEPT.Validated += new System.EventHandler(this.USER_DEPT_Validated);
            this.USER_DEPT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.USER_DEPT.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.USER_DEPT.FormattingEnabled = true;
            // 
            // label_USER_INFO
            // 
            this.label_USER_INFO.AutoSize = true;
            this.label_USER_INFO.Location = new System.Drawing.Point(3, 171);
            this.label_USER_INFO.Name = "label_USER_INFO";
            this.label_USER_INFO.Size = new System.Drawing.Size(41, 12);
            this.label_USER_INFO.TabIndex = 0;
            this.label_USER_INFO.Text = "用户信息";
            // 
            // USER_INFO
            // 
            this.USER_INFO.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.USER_INFO.Location = new System.Drawing.Point(80, 166);
            this.USER_INFO.Name = "USER_INFO";
            this.USER_INFO.TabIndex = 7;
            this.USER_INFO.Size = new System.Drawing.Size(565, 21);
            this.USER_INFO.Validated += new System.EventHandler(this.USER_INFO_Validated);
            this.USER_INFO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.USER_INFO.MaxLength = 65535;
            this.USER_INFO.Multiline = true;
            // 
            // btn_Submit
            // 
            this.btn_Submit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btn_Submit.Location = new System.Drawing.Point(570, 193);
            this.btn_Submit.Name = "btn_Submit";
            this.btn_Submit.Size = new System.Drawing.Size(75, 23);
            this.btn_Submit.TabIndex = 0;
            this.btn_Submit.Text = "保存";
            this.btn_Submit.Click += new System.EventHandler(this.btn_Submit_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // USER_Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 240);
            this.Name = "USER_Add";
            this.Text = "用户信息";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.panel_Main);
            this.panel_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
		
		#region Private Members
		/// <summary>Main panel container</summary>
		private System.Windows.Forms.Panel panel_Main;
		/// <summary>Submit button</summary>
		private System.Windows.Forms.Button btn_Submit;
		/// <summary>Error provider for form validation</summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		/// <summary>Tool tip for form fields</summary>
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>Label for user name field</summary>
		private System.Windows.Forms.Label label_USER_NAME;
		/// <summary>Text box for user name</summary>
		private System.Windows.Forms.TextBox USER_NAME;
		/// <summary>Label for password field</summary>
		private System.Windows.Forms.Label label_USER_PWD;
		/// <summary>Text box for password</summary>
		private System.Windows.Forms.TextBox USER_PWD;
		/// <summary>Label for birthday field</summary>
		private System.Windows.Forms.Label label_USER_BIRTHDAY;
		/// <summary>Date picker for user birthday</summary>
		private System.Windows.Forms.DateTimePicker USER_BIRTHDAY;
		/// <summary>Label for photo field</summary>
		private System.Windows.Forms.Label label_USER_PHOTO;
		/// <summary>Text box for user photo</summary>
		private System.Windows.Forms.TextBox USER_PHOTO;
		/// <summary>Label for company field</summary>
		private System.Windows.Forms.Label label_USER_COMPANY;
		/// <summary>Combo box for user company</summary>
		private System.Windows.Forms.ComboBox USER_COMPANY;
		/// <summary>Label for department field</summary>
		private System.Windows.Forms.Label label_USER_DEPT;
		/// <summary>Combo box for user department</summary>
		private System.Windows.Forms.ComboBox USER_DEPT;
		/// <summary>Label for user info field</summary>
		private System.Windows.Forms.Label label_USER_INFO;
		/// <summary>Text box for user information</summary>
		private System.Windows.Forms.TextBox USER_INFO;
		#endregion
        
	}
}
