// Stand-in for the branches' ERP SOAP server: answers CLIELST of MZ040103 ... MZ090603 on localhost from clients.csv.
using System.Net;
using System.Text;
using System.Xml.Linq;
namespace Erp
{
   public static class ErpServer
   {
      private static XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";

      public static void Main( string[] args )
      {
         Start( args.Length > 0 ? int.Parse( args[0] ) : 8081 );
         Console.WriteLine( "ERP stand-in listening on port " + ( args.Length > 0 ? args[0] : "8081" ) );
         Thread.Sleep( Timeout.Infinite );
      }

      public static HttpListener Start( int port )
      {
         string[][] rows = File.ReadAllLines( Path.Combine( AppContext.BaseDirectory, "clients.csv" ) ).Select( l => l.Split( ';' ) ).ToArray( );
         HttpListener listener = new HttpListener( );
         listener.Prefixes.Add( "http://localhost:" + port + "/" );
         listener.Start( );
         Task.Run( ( ) => {
            while ( listener.IsListening )
            {
               Answer( listener.GetContext( ), rows );
            }
         } );
         return listener;
      }

      private static void Answer( HttpListenerContext http , string[][] rows )
      {
         string service = http.Request.Url.Segments.Last( );
         XElement body;
         if ( ! rows.Any( r => r[0] == service ) )
         {
            http.Response.StatusCode = 404;
            http.Response.Close( );
            return;
         }
         try
         {
            string cnpj = XElement.Load( http.Request.InputStream ).Descendants( "CNPJ" ).First( ).Value;
            XElement[] found = rows.Where( r => r[0] == service && r[4] == cnpj ).Select( r => new XElement( "MZ003STCLIE", new XElement( "CRET", "T" ), rows[0].Skip( 1 ).Select( ( name , i ) => new XElement( name, r[i + 1] ) ) ) ).ToArray( );
            XElement[] regs = found.Length > 0 ? found : new XElement[] { new XElement( "MZ003STCLIE", new XElement( "CRET", "F" ), new XElement( "CMESSAGE", "CNPJ/CPF " + cnpj + " não cadastrado em " + service ) ) };
            body = new XElement( "CLIELSTRESPONSE", new XElement( "CLIELSTRESULT", new XElement( "CRET", found.Length > 0 ? "[T]" : "[F]" ), new XElement( "AREGS", regs ) ) );
         }
         catch ( Exception e )
         {
            http.Response.StatusCode = 500;
            body = new XElement( soap + "Fault", new XElement( "faultcode", "Client" ), new XElement( "faultstring", e.Message ) );
         }
         http.Response.ContentType = "text/xml; charset=utf-8";
         http.Response.OutputStream.Write( Encoding.UTF8.GetBytes( new XElement( soap + "Envelope", new XElement( soap + "Body", body ) ).ToString( ) ) );
         http.Response.Close( );
      }
   }
}
