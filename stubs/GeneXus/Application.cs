// Stand-in for the GeneXus runtime's context: the web session, the data store's connection, the SOAP locations and the last SOAP error.
using GeneXus.Utils;
using Microsoft.Data.Sqlite;
namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      SqliteConnection DataStore { get; set; }
      GxWebSession GetSession( );
      GxLocation GetLocation( string name );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      void CloseConnections( );
      void SetSoapErr( int err , string message );
      int GetSoapErr( );
      string GetSoapErrMsg( );
   }

   public class GxContext : IGxContext
   {
      private GxWebSession session = new GxWebSession( );
      private Dictionary<string, GxLocation> locations = new Dictionary<string, GxLocation>( );
      private string theme ;
      private int soapErr ;
      private string soapErrMsg = "" ;

      public short Gx_err { get; set; }

      public SqliteConnection DataStore { get; set; }

      public GxWebSession GetSession( )
      {
         return session;
      }

      public GxLocation GetLocation( string name )
      {
         if ( ! locations.ContainsKey( name ) )
         {
            locations[name] = new GxLocation( );
         }
         return locations[name];
      }

      public void SetDefaultTheme( string theme )
      {
         this.theme = theme;
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         session = context.GetSession( );
      }

      public void CloseConnections( )
      {
         DataStore?.Close( );
      }

      public void SetSoapErr( int err , string message )
      {
         soapErr = err;
         soapErrMsg = message;
      }

      public int GetSoapErr( )
      {
         return soapErr;
      }

      public string GetSoapErrMsg( )
      {
         return soapErrMsg;
      }
   }

   public class GxWebSession
   {
      private Dictionary<string, string> values = new Dictionary<string, string>( );

      public string Get( string key )
      {
         return values.GetValueOrDefault( key, "" );
      }

      public void Set( string key , string value )
      {
         values[key] = value;
      }
   }
}
