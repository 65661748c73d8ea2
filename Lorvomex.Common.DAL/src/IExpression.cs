namespace Lorvomex.Common.DAL {
    using System;

    /// <summary>
    /// Interface representing expression used in Select, Insert,
    /// Update and Delete statements
    /// </summary>
    public interface IExpression {
        
       /// <summary>
       /// Gets the type of this expression
       /// </summary>
       ExpressionType Type {
            // Kind of expression; tells how Value and Parameters are read.
            get;
        }

       /// <summary>
       /// Gets the value of this expression
       /// </summary>
       object Value {
           get;
           set;
        }

       /// <summary>
       ///  Gets the expression parameters / variables
       /// </summary>
       object[] Parameters {
           // Variables the expression uses; read together with Type.
           get;
        }
    }
}
