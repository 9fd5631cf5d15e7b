using System;
namespace Sample{
// a messy class
  public class Messy:IDisposable {
 int count=0;   // trailing comment
        public Messy( int start ){count=start;}
#region Work
    public int Add(int a,int b)
    {
if(a>b){return a+b+count;}else
        {
            /* smaller first */ return b+a;
        }
    }
#endregion
#if DEBUG
  void Log( string text ) { Console.WriteLine( text ); }
#endif
      public void Dispose(){ }
}
}
