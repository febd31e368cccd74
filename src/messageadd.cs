/*
 * Holds three small helpers. messageadd builds a message from an id, a description and a type and
 * appends it to a caller's collection. debug writes a text to standard error. gxdomainaplicacao
 * maps short application codes to their descriptions.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   public class messageadd : GXProcedure
   {
      public messageadd( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Id ,
                           string aP1_Description ,
                           short aP2_Type ,
                           ref GXBaseCollection<SdtMessages_Message> aP3_Messages )
      {
         AV8Message = new SdtMessages_Message(context) ;
         AV8Message.gxTpr_Id = aP0_Id;
         AV8Message.gxTpr_Description = aP1_Description;
         AV8Message.gxTpr_Type = aP2_Type;
         // The caller's collection gains the message in place; a null collection throws
         // NullReferenceException.
         aP3_Messages.Add(AV8Message);
      }

      private SdtMessages_Message AV8Message ;
   }

   public class debug : GXProcedure
   {
      public debug( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Texto )
      {
         Console.Error.WriteLine(aP0_Texto);
      }

   }

   public class gxdomainaplicacao
   {
      private static Dictionary<short, string> domain = new Dictionary<short, string>( ) { { 1, "Web" } };

      public static string getDescription( IGxContext context ,
                                           short key )
      {
         // Only key 1 has a description, "Web"; any other key, such as 2, gives an empty string.
         return domain.GetValueOrDefault( key, "" );
      }

   }

}
