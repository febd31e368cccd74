/*
 * Calls the CLIELST SOAP operation of one branch's ERP service and returns the client list it
 * answers. SdtMZCLIELST<T> does the work for every service. Each class pair below only fixes the
 * result type and the service name, and that name both selects the location looked up in the
 * context and names the service called. The request carries the user, password and CNPJ, and the
 * XML answer, if any, is read into a new T.
 */
using System;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.webservices
{
   public class SdtMZCLIELST<T> where T : SdtMZ003STCLIES
   {
      public SdtMZCLIELST( IGxContext context ,
                           string name )
      {
         this.context = context;
         this.name = name;
      }

      public T clielst( string aP0_USUARIO ,
                        string aP1_SENHA ,
                        string aP2_CNPJ )
      {
         // T is built through its constructor that takes an IGxContext. Every result type here has
         // one; a type without it would fail only at run time, with MissingMethodException.
         T result = (T)Activator.CreateInstance( typeof( T ), context );
         // The element names USUARIO, SENHA and CNPJ must be the ones the server reads; in
         // ErpServer, for example, the client is looked up by the CNPJ element.
         XElement response = GxSoapClient.Execute( context, name, new XElement( "CLIELST", new XElement( "USUARIO", aP0_USUARIO ), new XElement( "SENHA", aP1_SENHA ), new XElement( "CNPJ", aP2_CNPJ ) ) );
         // With a null response the result stays as constructed, with an empty Cret and an empty
         // Aregs list.
         if ( response != null )
         {
            result.FromXml( response );
         }
         return result;
      }

      private IGxContext context ;
      private string name ;
   }

   /// <summary>
   /// Each STCLIES subclass adds no members; it only gives each service its own result type.
   /// </summary>
   public class SdtMZ0401STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0401STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ040103 : SdtMZCLIELST<SdtMZ0401STCLIES>
   {
      /// <summary>
      /// The name passed to the base is the service name; the other services below follow the same
      /// pattern with their own names.
      /// </summary>
      public SdtMZ040103( IGxContext context ) : base( context, "MZ040103" )
      {
      }
   }

   public class SdtMZ0403STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0403STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ040303 : SdtMZCLIELST<SdtMZ0403STCLIES>
   {
      public SdtMZ040303( IGxContext context ) : base( context, "MZ040303" )
      {
      }
   }

   public class SdtMZ0404STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0404STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ040403 : SdtMZCLIELST<SdtMZ0404STCLIES>
   {
      public SdtMZ040403( IGxContext context ) : base( context, "MZ040403" )
      {
      }
   }

   public class SdtMZ2001STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ2001STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ200103 : SdtMZCLIELST<SdtMZ2001STCLIES>
   {
      public SdtMZ200103( IGxContext context ) : base( context, "MZ200103" )
      {
      }
   }

   public class SdtMZ0901STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0901STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ090103 : SdtMZCLIELST<SdtMZ0901STCLIES>
   {
      public SdtMZ090103( IGxContext context ) : base( context, "MZ090103" )
      {
      }
   }

   public class SdtMZ0904STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0904STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ090403 : SdtMZCLIELST<SdtMZ0904STCLIES>
   {
      public SdtMZ090403( IGxContext context ) : base( context, "MZ090403" )
      {
      }
   }

   public class SdtMZ0905STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0905STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ090503 : SdtMZCLIELST<SdtMZ0905STCLIES>
   {
      public SdtMZ090503( IGxContext context ) : base( context, "MZ090503" )
      {
      }
   }

   public class SdtMZ0906STCLIES : SdtMZ003STCLIES
   {
      public SdtMZ0906STCLIES( IGxContext context ) : base( context )
      {
      }
   }

   public class SdtMZ090603 : SdtMZCLIELST<SdtMZ0906STCLIES>
   {
      public SdtMZ090603( IGxContext context ) : base( context, "MZ090603" )
      {
      }
   }

}
