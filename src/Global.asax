<%@ Application Inherits="musicx.MvcApplication" %>
