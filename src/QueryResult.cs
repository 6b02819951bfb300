/*
 * Carries one query's reply bytes, error message, error code and original input back to the
 * caller.
 */
using System.Text;
using UnityEngine;

public class QueryResult
{
    public byte[] _resultByte;
    public string _Error;
    public DefaultNetError _NetError;

    public bool isSuccess;

    public string _input { get; set; }
    /// <summary>
    /// Decodes the bytes as UTF-8 on every read; with null bytes, as in failed results,
    /// Encoding.GetString throws ArgumentNullException.
    /// </summary>
    public string _result { get { return Encoding.UTF8.GetString(_resultByte); } }

    /// <summary>
    /// QueryResult 인스턴스앤을 생성합니다.
    /// </summary>
    public QueryResult(byte[] resultByte, string error, DefaultNetError NetError = DefaultNetError.E_None) : this(resultByte, error, NetError, string.Empty)
    {
    }


    public QueryResult(byte[] resultByte, string error, DefaultNetError NetError, string input)
    {
        _resultByte = resultByte;
        _Error = error;
        _NetError = NetError;

        _input = input;

        // Success needs both an empty error and E_None. A failed request with an empty message
        // still fails through its code, and isSuccess otherwise stays false.
        if(string.IsNullOrEmpty(error) == true && _NetError == DefaultNetError.E_None)
        {
            isSuccess = true;
        }
    }
}
