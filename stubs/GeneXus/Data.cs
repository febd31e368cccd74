// Stand-in for the GeneXus runtime's data access: DataStoreProvider runs a helper's cursors as SQL, with values as parameters, on the SQLite file that appsettings.json names.
using System.Data;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using GeneXus.Application;
using GeneXus.Data;
using Microsoft.Data.Sqlite;
namespace GeneXus.Data
{
   public abstract class DataStoreHelperBase
   {
      public abstract string[] getCursors( );
   }
}

namespace GeneXus.Data.NTier
{
   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         JsonNode settings = JsonNode.Parse( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "appsettings.json" ) ) );
         context.DataStore = new SqliteConnection( "Data Source=" + settings["DataStore"] );
      }
   }

   public class DataStoreProvider
   {
      private IGxContext context ;
      private string[] cursors ;
      private object[][] buffers ;
      private SqliteDataReader[] readers ;
      private int[] status ;

      public DataStoreProvider( IGxContext context , DataStoreHelperBase helper , object[][] buffers )
      {
         this.context = context;
         this.buffers = buffers;
         cursors = helper.getCursors( );
         readers = new SqliteDataReader[cursors.Length];
         status = new int[cursors.Length];
      }

      public void execute( int cursor , object[] parms )
      {
         if ( context.DataStore.State != ConnectionState.Open )
         {
            context.DataStore.Open( );
         }
         SqliteCommand command = new SqliteCommand( cursors[cursor], context.DataStore );
         string[] names = Regex.Matches( cursors[cursor], "@\\w+" ).Select( m => m.Value ).Distinct( ).ToArray( );
         for ( int i = 0 ; i < parms.Length ; i++ )
         {
            command.Parameters.AddWithValue( names[i], parms[i] );
         }
         readers[cursor] = command.ExecuteReader( );
         readNext( cursor );
      }

      public void readNext( int cursor )
      {
         status[cursor] = readers[cursor].Read( ) ? 0 : 101;
         for ( int i = 0 ; status[cursor] == 0 && i < buffers[cursor].Length ; i++ )
         {
            Array buffer = (Array)buffers[cursor][i];
            buffer.SetValue( Convert.ChangeType( readers[cursor].GetValue( i ), buffer.GetType( ).GetElementType( ) ), 0 );
         }
      }

      public int getStatus( int cursor )
      {
         return status[cursor];
      }

      public void close( int cursor )
      {
         readers[cursor].Dispose( );
      }
   }
}
