/*
 * Exception for DAO-layer errors that only passes a message, and optionally an inner exception, on
 * to Exception.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.DAO
{
  public class BladWarstwyDAO : Exception
  {

    public BladWarstwyDAO(String _komunikat, Exception _wyjatekWewnetrzny) : base(_komunikat, _wyjatekWewnetrzny)
    {
    }

    public BladWarstwyDAO(String _komunikat) : base(_komunikat)
    {
    }
  }
}
