using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class User_frmUserHome : System.Web.UI.Page
{
    SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConStr"].ConnectionString);
    string conString = System.Configuration.ConfigurationManager.ConnectionStrings["ConStr"].ConnectionString;
    protected void Page_Init(object sender, EventArgs e)
    {
        
    }

    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (!IsPostBack)
        {
            AddTopTreeViewNodes();
        }
        
    }
    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {
        switch (Menu1.SelectedItem.Text)
        {
          
            case "Create":
               
                PnlCreate.Visible=true;
                PnlDelete.Visible=false;
                PnlRename.Visible=false;
                PnlMove.Visible=false;
                break;
            case "Delete":
                PnlCreate.Visible = false;
                PnlDelete.Visible = true;
                PnlRename.Visible = false;
                PnlMove.Visible = false;
                break;
            case "ReName":
               
                PnlCreate.Visible = false;
                PnlDelete.Visible = false;
                PnlRename.Visible = true;
                PnlMove.Visible = false;
                break;
            case "Move":
                PnlCreate.Visible = false;
                PnlDelete.Visible = false;
                PnlRename.Visible = false;
                PnlMove.Visible = true;
                break;
            case "UpLoad":
                PnlCreate.Visible = false;
                PnlDelete.Visible = false;
                PnlRename.Visible = false;
                PnlMove.Visible = false;
                break;
                
            case "DownLoad":
                PnlCreate.Visible = false;
                PnlDelete.Visible = false;
                PnlRename.Visible = false;
                PnlMove.Visible = false;
                break;
            case "Exit":
                PnlCreate.Visible = false;
                PnlDelete.Visible = false;
                PnlRename.Visible = false;
                PnlMove.Visible = false;
                break;
           
        }

    }

    private void AddTopTreeViewNodes()
    {
        try
        {
            
          string strSqlQuery ="SELECT UserFolderid,Foldername FROM tbl_PersonalFolderMaster where userid=@userid";
            SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
            SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
            DataTable tblDataTable1 = new DataTable();
            SqlDataAdapter1.Fill(tblDataTable1);

            DataView localDataView = new DataView(tblDataTable1);
            localDataView.RowFilter = "foldername in('video','Music','data')";
            foreach (DataRowView drw in localDataView)
            {
                TreeNode newNode = new TreeNode(drw["foldername"].ToString(), drw["Userfolderid"].ToString());
                TrvLeft.Nodes.Add(newNode);

                AddChildTreeViewNodes(newNode);
            }
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }

    }

    private void AddChildTreeViewNodes(TreeNode parentTreeViewNode)
    {
        try
        {
            string strSqlQuery = "select userfolderid,usersubfolderid,subfoldername from tbl_subfoldermaster where userid=@userid";
            SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
            SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
            DataTable tblDataTable1 = new DataTable();
            SqlDataAdapter1.Fill(tblDataTable1);


            DataView localDataView = new DataView(tblDataTable1);
            localDataView.RowFilter = "userfolderid='" + parentTreeViewNode.Value + "'";

            foreach (DataRowView drw in localDataView)
            {
                TreeNode newNode = new TreeNode(drw["Subfoldername"].ToString(), drw["usersubfolderid"].ToString());
                parentTreeViewNode.ChildNodes.Add(newNode);

                // Recurse
                AddChildTreeViewNodes(newNode);
            }
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
       
        
       
    }

    #region"Create New Folder"
    protected void btncreate_Click(object sender, EventArgs e)
    {
        try
        {
           
                 con.Open();
                 SqlCommand cmd = new SqlCommand("spInsertSubFolderMaster", con);
                 cmd.CommandType = CommandType.StoredProcedure;
                 cmd.Parameters.AddWithValue("@UserId", Session["UserId"].ToString());
                 cmd.Parameters.AddWithValue("@UserFolderId", rblCreate.SelectedValue);
                 cmd.Parameters.AddWithValue("@SubFolderName", txtnewfolder.Text);


                    cmd.ExecuteNonQuery();
                    TrvLeft.Nodes.Clear();
                    AddTopTreeViewNodes();
                   
            }
        
        
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
        finally
        {
            con.Close();
            txtnewfolder.Text="";
            txtnewfolder.Focus();
        }
    }

    #endregion
    protected void btnCreateCancel_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < rblCreate.Items.Count; i++)
        {
            rblCreate.Items[i].Selected = false;
        }
        txtnewfolder.Text = "";

    }

    private void Binddatatotreeview()
    {
    try
        { 
        string strSqlQuery = "SELECT UserFolderid,Foldername FROM tbl_PersonalFolderMaster where userid=@userid";
        SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
        SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
        
            DataTable tblDataTable1 = new DataTable();
            SqlDataAdapter1.Fill(tblDataTable1);
            DataView localDataView = new DataView(tblDataTable1);
            localDataView.RowFilter = "foldername in('" + RblDelete.SelectedItem.Text + "')";
            foreach (DataRowView drw in localDataView)
            {
                TreeNode newNode = new TreeNode(drw["foldername"].ToString(), drw["Userfolderid"].ToString());
                TreeView1.Nodes.Clear();
                TreeView1.Nodes.Add(newNode);
                AddChildTreeViewNodes(newNode);

            }
          }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
    }
    protected void RblDelete_SelectedIndexChanged(object sender, EventArgs e)
    {
        Binddatatotreeview();
        try
        {
            string strSqlQuery = "SELECT UserFolderid,Foldername FROM tbl_PersonalFolderMaster where userid=@userid";
            SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
            SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
            
            DataTable tblDataTable1 = new DataTable();
            SqlDataAdapter1.Fill(tblDataTable1);

            DataView localDataView = new DataView(tblDataTable1);
            localDataView.RowFilter = "foldername in('" + RblDelete.SelectedItem.Text + "')";
            foreach (DataRowView drw in localDataView)
            {
                TreeNode newNode = new TreeNode(drw["foldername"].ToString(), drw["Userfolderid"].ToString());
                TreeView1.Nodes.Clear();
                TreeView1.Nodes.Add(newNode);

                 AddChildTreeViewNodes(newNode);
            }
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
    }
  
    

    protected void btndelete_Click(object sender, EventArgs e)
    {

        try
        {

            SqlCommand cmd = new SqlCommand("spDeleteSubfolders", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
            
            cmd.Parameters.AddWithValue("@userfolderid", RblDelete.SelectedValue);
            cmd.Parameters.AddWithValue("@usersubfolderid", TreeView1.SelectedValue);
            con.Open();
            if (TreeView1.SelectedValue != "")
            {
                cmd.ExecuteNonQuery();
            }
            else
            {
                lblErrorMsg.Text = "you should select subfolder";
            }
            Binddatatotreeview();
            TrvLeft.Nodes.Clear();
    
            AddTopTreeViewNodes();

        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
        finally
        {
            con.Close();
        }

     }
    protected void btncancelsubfolder_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < RblDelete.Items.Count; i++)
        {
            RblDelete.Items[i].Selected = false;
        }
        TreeView1.Nodes.Clear();
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {

        try
        {


            SqlCommand cmd3 = new SqlCommand("spRenamesubfolder", con);
            cmd3.CommandType = CommandType.StoredProcedure;
         
            cmd3.Parameters.AddWithValue("@subfolderid", TreeView2.SelectedNode.Value);
            cmd3.Parameters.AddWithValue("@subfoldername", txtRename.Text);
            cmd3.Parameters.Add("@return", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            con.Open();
            if (TreeView2.SelectedValue != "")
            {
                cmd3.ExecuteNonQuery();
            }
            else
            {
                lblErrorMsg.Text = "you should select subfolder";
            }
            TrvLeft.Nodes.Clear();
            AddTopTreeViewNodes();
            int retflag= int.Parse(cmd3.Parameters["@return"].Value.ToString());
            if (retflag == 0)
            {
                Page.RegisterClientScriptBlock("abc", "<script>alert('sub foldername already exist.')</script>");
            }
        }
            
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
        finally
        {
            con.Close();
        }
      
        RenameBinddatatotreeview();
        }

    protected void Renamebtncancelsubfolder_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < Rblrename.Items.Count; i++)
        {
            Rblrename.Items[i].Selected = false;
        }
        txtRename.Text ="";
        txtRename.Visible=false;
        TreeView2.Nodes.Clear();
    }
    protected void Rblrename_SelectedIndexChanged(object sender, EventArgs e)
    {
        RenameBinddatatotreeview();
        txtRename.Visible = false;
    }
    private void RenameBinddatatotreeview()
    {
        try
        {
            string strSqlQuery = "SELECT UserFolderid,Foldername FROM tbl_PersonalFolderMaster where userid=@userid";
            SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
            SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());

            DataTable tblDataTable1 = new DataTable();
            SqlDataAdapter1.Fill(tblDataTable1);

            DataView localDataView = new DataView(tblDataTable1);
            localDataView.RowFilter = "foldername in('" + Rblrename.SelectedItem.Text + "')";
            foreach (DataRowView drw in localDataView)
            {
                TreeNode newNode = new TreeNode(drw["foldername"].ToString(), drw["Userfolderid"].ToString());
                TreeView2.Nodes.Clear();
                TreeView2.Nodes.Add(newNode);
                RenameAddChildTreeViewNodes(newNode);

            }
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }


    }
    private void RenameAddChildTreeViewNodes(TreeNode parentTreeViewNode)
    {
        string strSqlQuery = "select userfolderid,usersubfolderid,subfoldername from tbl_subfoldermaster where userid=@userid";
        string conString = ConfigurationManager.ConnectionStrings["FileSharingSystemConnectionString"].ConnectionString;
        SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
        SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
        DataTable tblDataTable1 = new DataTable();
        SqlDataAdapter1.Fill(tblDataTable1);


        DataView localDataView = new DataView(tblDataTable1);
        localDataView.RowFilter = "userfolderid='" + parentTreeViewNode.Value + "'";

        foreach (DataRowView drw in localDataView)
        {
            TreeNode newNode = new TreeNode(drw["Subfoldername"].ToString(), drw["usersubfolderid"].ToString());
            parentTreeViewNode.ChildNodes.Add(newNode);

            RenameAddChildTreeViewNodes(newNode);
        }
    }
    protected void TreeView2_SelectedNodeChanged(object sender, EventArgs e)
    {
        txtRename.Visible = true;
        txtRename.Text = TreeView2.SelectedNode.Text.Trim();
        txtRename.Focus();
    }
    protected void RbnMove_SelectedIndexChanged(object sender, EventArgs e)
    {
        MoveBinddatatotreeview();
        SqlConnection con = new SqlConnection(conString);

     
            DataSet DSmove = new DataSet();
            SqlCommand cmd1 =new SqlCommand ( "spgetremaininguserfolders",con);
            cmd1.CommandType = System.Data.CommandType.StoredProcedure;
            cmd1.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
           cmd1.Parameters.AddWithValue("@foldername",RbnMove.SelectedItem.Text);
                
   
            SqlDataAdapter SqlDataAdapter2 = new SqlDataAdapter(cmd1);
           
                SqlDataAdapter2.Fill(DSmove);
                RadioButtonList5.DataSource = DSmove;
                RadioButtonList5.DataBind();
                RadioButtonList5.DataTextField = "foldername";
                RadioButtonList5.DataValueField = "userfolderid";
        
    }

    private void MoveBinddatatotreeview()
    {
        string strSqlQuery = "SELECT UserFolderid,Foldername FROM tbl_PersonalFolderMaster where userid=@userid";
        SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
        SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
        DataTable tblDataTable1 = new DataTable();
        SqlDataAdapter1.Fill(tblDataTable1);
        DataView localDataView = new DataView(tblDataTable1);
        localDataView.RowFilter = "foldername in('" + RbnMove.SelectedItem.Text + "')";
        foreach (DataRowView drw in localDataView)
        {
            TreeNode newNode = new TreeNode(drw["foldername"].ToString(), drw["Userfolderid"].ToString());
            TreeView3.Nodes.Clear();
            TreeView3.Nodes.Add(newNode);
            MoveAddChildTreeViewNodes(newNode);

        }
    }
    private void MoveAddChildTreeViewNodes(TreeNode parentTreeViewNode)
    {
        string strSqlQuery = "select userfolderid,usersubfolderid,subfoldername from tbl_subfoldermaster where userid=@userid";
        SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(strSqlQuery, conString);
        SqlDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
        DataTable tblDataTable1 = new DataTable();
        SqlDataAdapter1.Fill(tblDataTable1);


        DataView localDataView = new DataView(tblDataTable1);
        localDataView.RowFilter = "userfolderid='" + parentTreeViewNode.Value + "'";

        foreach (DataRowView drw in localDataView)
        {
            TreeNode newNode = new TreeNode(drw["Subfoldername"].ToString(), drw["usersubfolderid"].ToString());
            parentTreeViewNode.ChildNodes.Add(newNode);

            MoveAddChildTreeViewNodes(newNode);
        }
    }
    
    protected void btmove_Click(object sender, EventArgs e)
    {
        try
        {
        SqlCommand cmd2 = new SqlCommand("spMovesubfolder",this.con);   
        cmd2.CommandType = CommandType.StoredProcedure;
        cmd2.Parameters.AddWithValue("@usersubfolderid", TreeView3.SelectedNode.Value);
        cmd2.Parameters.AddWithValue("@userfolderid", RadioButtonList5.SelectedValue);
        con.Open();
        if (TreeView3.SelectedValue != "")
        {
        cmd2.ExecuteNonQuery();
        }
        else
        {
            lblErrorMsg.Text = "you should select subfolder";
        }
        TrvLeft.Nodes.Clear();
        AddTopTreeViewNodes();
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
        finally
        {
            con.Close();
        }
    }
    protected void btnmovecancel_Click(object sender, EventArgs e)
    {

    }
   
   

}
