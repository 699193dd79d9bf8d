/*
 * Returns a new Exception that carries the message of ex's inner exception and wraps it, or, when
 * there is no inner exception, carries ex's own message and wraps ex; only one level is unwrapped.
 */
using System;


namespace SolneZa
{
    /// <summary>
    /// 异常通用静态类，如错误信息处理
    /// </summary>
    public class GException
    {
        /// <summary>
        /// 异常
        /// </summary>
        /// <param name="ex">异常类</param>
        /// <returns></returns>
        public static Exception GetException(Exception ex)
        {
            if (ex.InnerException != null)
            {       //调用内部异常            
                return new Exception(ex.InnerException.Message, ex.InnerException);
            }
            else
            {
                return new Exception(ex.Message, ex);
            }

        }
    }
}
