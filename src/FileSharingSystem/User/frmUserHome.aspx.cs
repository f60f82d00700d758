/*
 * Lets the signed-in user manage subfolders under a fixed set of top folders. The left tree shows
 * them, a menu switches between the create, delete, rename and move panels, and each panel's
 * button calls a stored procedure and then rebuilds the left tree. Every query is limited to
 * Session["UserId"], and trees are built by keeping the top folders whose names pass a RowFilter,
 * then recursing into subfolders with one query per node. Button handlers share the con field,
 * opened inside try and closed in finally, while data adapters use conString and manage their own
 * connections.
 */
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
    /// <summary>
    /// One connection per page instance, so per request; the handlers that use it open it and close
    /// it in their finally block.
    /// </summary>
    SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ConStr"].ConnectionString);
    /// <summary>
    /// Used to build SqlDataAdapters, whose Fill opens the connection it creates and closes it
    /// again.
    /// </summary>
    string conString = System.Configuration.ConfigurationManager.ConnectionStrings["ConStr"].ConnectionString;
    protected void Page_Init(object sender, EventArgs e)
    {
        
    }

    protected void Page_Load(object sender, EventArgs e)
    {
       
        // Built only on the first request, since the TreeView keeps its nodes across postbacks.
        // Handlers that change folders clear TrvLeft before calling this again so nodes are not
        // added twice.
        if (!IsPostBack)
        {
            AddTopTreeViewNodes();
        }
        
    }
    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Create, Delete, ReName and Move each show their own panel and hide the other three,
        // while UpLoad, DownLoad and Exit hide all four. The text match is case-sensitive, and any
        // other text leaves the panels as they are.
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

    /// <summary>
    /// Reads all of the user's top folders and keeps only those named video, Music or data.
    /// DataTable.CaseSensitive is false by default, so "Video" or "DATA" also pass. On an error the
    /// message goes to lblErrorMsg and any nodes already added stay.
    /// </summary>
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
                // Text is the folder name and Value its UserFolderid; the value drives the child
                // filter and later stored-procedure parameters.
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

    /// <summary>
    /// Runs the same query for every node, fetching all of the user's subfolders and filtering in
    /// memory to rows whose userfolderid equals the node's value. On recursion that value is a
    /// usersubfolderid: e.g. folder 5 lists subfolder 12, which then lists rows whose userfolderid
    /// is 12. Recursion stops at a node with no such rows.
    /// </summary>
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
    /// <summary>
    /// Inserts a subfolder named by txtnewfolder under the folder chosen in rblCreate, then
    /// rebuilds TrvLeft, which is otherwise built only on the first load.
    /// </summary>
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
            // Runs after success and failure alike: the connection is closed, and the name box is
            // cleared and focused for the next entry.
            con.Close();
            txtnewfolder.Text="";
            txtnewfolder.Focus();
        }
    }

    #endregion
    /// <summary>
    /// Resets the create panel by deselecting every folder and clearing the name.
    /// </summary>
    protected void btnCreateCancel_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < rblCreate.Items.Count; i++)
        {
            rblCreate.Items[i].Selected = false;
        }
        txtnewfolder.Text = "";

    }

    /// <summary>
    /// Fills TrvDelete with the top folder whose name equals the text picked in RblDelete, plus its
    /// subfolders. Clear runs inside the loop, so only the last match is kept; with no match the
    /// tree keeps its earlier nodes.
    /// </summary>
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
                TrvDelete.Nodes.Clear();
                TrvDelete.Nodes.Add(newNode);
                AddChildTreeViewNodes(newNode);

            }
          }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
    }
    /// <summary>
    /// Builds TrvDelete through Binddatatotreeview and then again through the same query and filter
    /// below. The Clear in the second loop leaves the tree with the single root from the second
    /// pass.
    /// </summary>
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
                TrvDelete.Nodes.Clear();
                TrvDelete.Nodes.Add(newNode);

                 AddChildTreeViewNodes(newNode);
            }
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }
    }
  
    

    /// <summary>
    /// Deletes the subfolder selected in TrvDelete from the folder chosen in RblDelete.
    /// </summary>
    protected void btndelete_Click(object sender, EventArgs e)
    {

        try
        {

            SqlCommand cmd = new SqlCommand("spDeleteSubfolders", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
            
            cmd.Parameters.AddWithValue("@userfolderid", RblDelete.SelectedValue);
            cmd.Parameters.AddWithValue("@usersubfolderid", TrvDelete.SelectedValue);
            con.Open();
            // SelectedValue is empty when no node is selected; then nothing is deleted and a
            // message is shown, but both trees are still rebuilt.
            if (TrvDelete.SelectedValue != "")
            {
                cmd.ExecuteNonQuery();
            }
            else
            {
                lblErrorMsg.Text = "you should select subfolder";
            }
            // TrvDelete is rebuilt so the deleted node disappears; TrvLeft is cleared first so its
            // nodes are not doubled.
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
    /// <summary>
    /// Deselects the delete-panel folders and empties TrvDelete.
    /// </summary>
    protected void btncancelsubfolder_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < RblDelete.Items.Count; i++)
        {
            RblDelete.Items[i].Selected = false;
        }
        TrvDelete.Nodes.Clear();
    }

    /// <summary>
    /// Renames the node selected in TrvRename to the text in txtRename, rebuilds TrvLeft and reads
    /// the procedure's return code.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {

        try
        {


            SqlCommand cmd = new SqlCommand("spRenamesubfolder", con);
            cmd.CommandType = CommandType.StoredProcedure;
         
            cmd.Parameters.AddWithValue("@subfolderid", TrvRename.SelectedNode.Value);
            cmd.Parameters.AddWithValue("@subfoldername", txtRename.Text);
            // Receives the procedure's RETURN value, which is set only once ExecuteNonQuery has
            // run.
            cmd.Parameters.Add("@return", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            con.Open();
            if (TrvRename.SelectedValue != "")
            {
                cmd.ExecuteNonQuery();
            }
            else
            {
                lblErrorMsg.Text = "you should select subfolder";
            }
            TrvLeft.Nodes.Clear();
            AddTopTreeViewNodes();
            int retflag= int.Parse(cmd.Parameters["@return"].Value.ToString());
            // A return code of 0 is taken to mean the name is already in use and is shown as a
            // client alert; any other code passes without a message. The "abc" key registers the
            // script once per page.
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
      
        // Sits outside the try, so TrvRename is rebuilt after success and failure alike, showing
        // the new name or the old one.
        RenameBinddatatotreeview();
        }

    /// <summary>
    /// Resets the rename panel: no folder selected, name box cleared and hidden, tree emptied.
    /// </summary>
    protected void Renamebtncancelsubfolder_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < Rblrename.Items.Count; i++)
        {
            Rblrename.Items[i].Selected = false;
        }
        txtRename.Text ="";
        txtRename.Visible=false;
        TrvRename.Nodes.Clear();
    }
    /// <summary>
    /// Picking another top folder rebuilds its tree and hides the name box until a node is chosen
    /// in TrvRename_SelectedNodeChanged.
    /// </summary>
    protected void Rblrename_SelectedIndexChanged(object sender, EventArgs e)
    {
        RenameBinddatatotreeview();
        txtRename.Visible = false;
    }
    /// <summary>
    /// Same steps as Binddatatotreeview, for TrvRename and Rblrename, with
    /// RenameAddChildTreeViewNodes building the children.
    /// </summary>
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
                TrvRename.Nodes.Clear();
                TrvRename.Nodes.Add(newNode);
                RenameAddChildTreeViewNodes(newNode);

            }
        }
        catch (Exception ex)
        {
            lblErrorMsg.Text = ex.Message;
        }


    }
    /// <summary>
    /// Same recursion as AddChildTreeViewNodes but with no catch of its own, so a failure at any
    /// depth ends the whole build in the catch of RenameBinddatatotreeview.
    /// </summary>
    private void RenameAddChildTreeViewNodes(TreeNode parentTreeViewNode)
    {
        string strSqlQuery = "select userfolderid,usersubfolderid,subfoldername from tbl_subfoldermaster where userid=@userid";
        // This local conString hides the field and reads the FileSharingSystemConnectionString
        // entry, not ConStr.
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
    /// <summary>
    /// Puts the picked node's trimmed text into the visible name box, so the user edits the current
    /// name.
    /// </summary>
    protected void TrvRename_SelectedNodeChanged(object sender, EventArgs e)
    {
        txtRename.Visible = true;
        txtRename.Text = TrvRename.SelectedNode.Text.Trim();
        txtRename.Focus();
    }
    /// <summary>
    /// Builds TrvMove for the chosen folder, then fills RblMoveTo with the rows
    /// spgetremaininguserfolders returns for the user and that folder name. Nothing here catches
    /// exceptions, so a failed query escapes the event handler.
    /// </summary>
    protected void RbnMove_SelectedIndexChanged(object sender, EventArgs e)
    {
        MoveBinddatatotreeview();
        // This local connection hides the con field; the adapter opens and closes it during Fill.
        SqlConnection con = new SqlConnection(conString);

     
            DataSet DSmove = new DataSet();
            SqlCommand cmd =new SqlCommand ( "spgetremaininguserfolders",con);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@userid", Session["UserId"].ToString());
           cmd.Parameters.AddWithValue("@foldername",RbnMove.SelectedItem.Text);
                
   
            SqlDataAdapter SqlDataAdapter2 = new SqlDataAdapter(cmd);
           
                SqlDataAdapter2.Fill(DSmove);
                RblMoveTo.DataSource = DSmove;
                RblMoveTo.DataBind();
                RblMoveTo.DataTextField = "foldername";
                RblMoveTo.DataValueField = "userfolderid";
        
    }

    /// <summary>
    /// Same steps as Binddatatotreeview, for TrvMove and RbnMove, without a catch.
    /// </summary>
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
            TrvMove.Nodes.Clear();
            TrvMove.Nodes.Add(newNode);
            MoveAddChildTreeViewNodes(newNode);

        }
    }
    /// <summary>
    /// Same recursion as AddChildTreeViewNodes, without a catch, so errors reach the caller.
    /// </summary>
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
    
    /// <summary>
    /// Moves the subfolder selected in TrvMove under the folder picked in RblMoveTo, then rebuilds
    /// TrvLeft.
    /// </summary>
    protected void btmove_Click(object sender, EventArgs e)
    {
        try
        {
        SqlCommand cmd = new SqlCommand("spMovesubfolder",this.con);   
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@usersubfolderid", TrvMove.SelectedNode.Value);
        cmd.Parameters.AddWithValue("@userfolderid", RblMoveTo.SelectedValue);
        con.Open();
        // The command runs only when SelectedValue is non-empty; TrvLeft is rebuilt either way.
        if (TrvMove.SelectedValue != "")
        {
        cmd.ExecuteNonQuery();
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
    /// <summary>
    /// Has an empty body, so cancelling a move only posts the page back.
    /// </summary>
    protected void btnmovecancel_Click(object sender, EventArgs e)
    {

    }
   
   

}
