// Stand-in for the GeneXus runtime's utilities: SDTs and their collections as JSON and XML, messages, strings, the log, and SOAP locations and calls.
using System.Collections;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using GeneXus.Application;
namespace GeneXus.Utils
{
   public class GxUserType
   {
      protected IGxContext context ;

      public GxUserType( IGxContext context )
      {
         this.context = context;
      }

      public string ToJSonString( bool includeState , bool includeNonInitialized = true )
      {
         return ToJson( this ).ToJsonString( );
      }

      public bool FromJSonString( string json , GXBaseCollection<SdtMessages_Message> messages )
      {
         try
         {
            FromXml( ToXml( "json", JsonNode.Parse( json ) ) );
            return true;
         }
         catch ( Exception e )
         {
            messages?.Add( new SdtMessages_Message( context ) { gxTpr_Id = "FromJsonError", gxTpr_Type = 1, gxTpr_Description = e.Message } );
            return false;
         }
      }

      public void FromXml( XElement xml )
      {
         foreach ( PropertyInfo property in GetType( ).GetProperties( ) )
         {
            XElement element = xml.Elements( ).FirstOrDefault( e => string.Equals( "gxTpr_" + e.Name.LocalName, property.Name, StringComparison.OrdinalIgnoreCase ) );
            object value = property.GetValue( this );
            if ( element == null )
            {
               continue;
            }
            if ( value is IList collection )
            {
               collection.Clear( );
               foreach ( XElement item in element.Elements( ) )
               {
                  GxUserType sdt = (GxUserType)Activator.CreateInstance( property.PropertyType.GetGenericArguments( )[0], context );
                  sdt.FromXml( item );
                  collection.Add( sdt );
               }
            }
            else if ( value is GxUserType sdt )
            {
               sdt.FromXml( element );
            }
            else
            {
               property.SetValue( this, Convert.ChangeType( element.Value, property.PropertyType, CultureInfo.InvariantCulture ) );
            }
         }
      }

      internal static JsonNode ToJson( object value )
      {
         if ( value is IList collection )
         {
            return new JsonArray( collection.Cast<object>( ).Select( ToJson ).ToArray( ) );
         }
         if ( value is GxUserType )
         {
            JsonObject json = new JsonObject( );
            foreach ( PropertyInfo property in value.GetType( ).GetProperties( ).Where( p => p.Name.StartsWith( "gxTpr_" ) ) )
            {
               json[property.Name.Substring( 6 )] = ToJson( property.GetValue( value ) );
            }
            return json;
         }
         return JsonSerializer.SerializeToNode( value );
      }

      private static XElement ToXml( string name , JsonNode json )
      {
         XElement xml = new XElement( name );
         if ( json is JsonObject members )
         {
            xml.Add( members.Select( m => ToXml( m.Key, m.Value ) ) );
         }
         else if ( json is JsonArray items )
         {
            xml.Add( items.Select( i => ToXml( "item", i ) ) );
         }
         else if ( json != null )
         {
            xml.Value = json.ToString( );
         }
         return xml;
      }
   }

   public class GXBaseCollection<T> : List<T>
   {
      public GXBaseCollection( IGxContext context , string type , string nameSpace )
      {
      }

      public T Item( int index )
      {
         return this[index - 1];
      }

      public string ToJSonString( bool includeState )
      {
         return GxUserType.ToJson( this ).ToJsonString( );
      }
   }

   public class SdtMessages_Message : GxUserType
   {
      public SdtMessages_Message( IGxContext context ) : base( context )
      {
      }

      public string gxTpr_Id { get; set; } = "";
      public short gxTpr_Type { get; set; }
      public string gxTpr_Description { get; set; } = "";
   }

   public static class StringUtil
   {
      public static int StrCmp( string s1 , string s2 )
      {
         return string.CompareOrdinal( s1, s2 );
      }

      public static string Trim( string s )
      {
         return s.Trim( );
      }

      public static string Str( decimal value , int length , int decimals )
      {
         return value.ToString( "F" + decimals, CultureInfo.InvariantCulture ).PadLeft( length );
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source , Exception e )
      {
         Console.Error.WriteLine( source + ": " + e );
      }
   }

   public class GxLocation
   {
      public string Host { get; set; } = "";
      public int Port { get; set; }
      public string BaseUrl { get; set; } = "";
      public short Timeout { get; set; }
      public short Secure { get; set; }
      public short CancelOnError { get; set; }
   }

   public static class SoapParm
   {
      public static GxLocation getlocation( IGxContext context , string name )
      {
         return context.GetLocation( name );
      }
   }

   public static class GxSoapClient
   {
      private static XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";

      public static XElement Execute( IGxContext context , string name , XElement request )
      {
         GxLocation location = SoapParm.getlocation( context, name );
         context.SetSoapErr( 0, "" );
         try
         {
            HttpRequestMessage message = new HttpRequestMessage( HttpMethod.Post, ( location.Secure == 1 ? "https://" : "http://" ) + location.Host + ":" + location.Port + "/" + location.BaseUrl.Trim( '/' ) + "/" + name );
            message.Headers.Add( "SOAPAction", request.Name.LocalName );
            message.Content = new StringContent( new XElement( soap + "Envelope", new XElement( soap + "Body", request ) ).ToString( ), Encoding.UTF8, "text/xml" );
            using HttpClient client = new HttpClient( ) { Timeout = TimeSpan.FromSeconds( location.Timeout ) };
            HttpResponseMessage response = client.Send( message );
            string text = response.Content.ReadAsStringAsync( ).Result;
            if ( response.StatusCode == HttpStatusCode.InternalServerError )
            {
               throw new Exception( XElement.Parse( text ).Descendants( "faultstring" ).First( ).Value );
            }
            response.EnsureSuccessStatusCode( );
            return XElement.Parse( text ).Element( soap + "Body" ).Elements( ).First( ).Elements( ).First( );
         }
         catch ( Exception e )
         {
            context.SetSoapErr( 1, e.Message );
            if ( location.CancelOnError != 2 )
            {
               throw;
            }
            return null;
         }
      }
   }
}
