    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using System.Web.Configuration;

    namespace ASP
    {
       
        public class global_asax : System.Web.HttpApplication
        {
            clsLoginTrack objLoginTrack;

            void Application_Start(object sender, EventArgs e)
            {
                // Code that runs on application startup

            }

            void Application_End(object sender, EventArgs e)
            {
                //  Code that runs on application shutdown

            }

            void Application_Error(object sender, EventArgs e)
            {
                // Code that runs when an unhandled error occurs

            }

            void Session_Start(object sender, EventArgs e)
            {
            }

            void Session_End(object sender, EventArgs e)
            {
                // Code that runs when a session ends. 
                // Note: The Session_End event is raised only when the sessionstate mode
                // is set to InProc in the Web.config file. If session mode is set to StateServer 
                // or SQLServer, the event is not raised.
                InsertUserLoginTrackingDetails();

                // Runs only after the tracking insert, which still needs these session values.
                FormsAuthentication.SignOut();

                Session["UserId"] = null;

                Session.Abandon();
                Session.Clear();
            }



            public void InsertUserLoginTrackingDetails()
            {
                // Skips the insert when any of the three values is missing, such as a session that
                // ended before login stored them.
                if (Session["UserId"] == null || Session["UserLoginDate"] == null || Session["UserLoginTime"] == null)
                    return;

                objLoginTrack = new clsLoginTrack();
                // Throws if the stored value is not numeric, so nothing is inserted.
                objLoginTrack.UserId = Convert.ToInt32(Session["UserId"].ToString());
                objLoginTrack.UserLoginDate = Convert.ToDateTime(Session["UserLoginDate"].ToString());
                objLoginTrack.UserLoginTime =  Session["UserLoginTime"].ToString();
                // Logout time is when this handler runs, which for an expired session is when the
                // timeout elapsed, not the last request.
                objLoginTrack.UserLogOutTime = DateTime.Now.ToShortTimeString();

                objLoginTrack.InsertUserLoginTracingDetails();

            }

        }




    }
