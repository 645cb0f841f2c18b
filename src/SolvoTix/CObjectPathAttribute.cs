/*
 * Unity property attribute that carries a Type for the code that reads it.
 */
using System;
using UnityEngine;

namespace SolvoTix
{
  public class CObjectPathAttribute : PropertyAttribute
  {
    public Type Type;

    public CObjectPathAttribute(Type pType)
    {
      Type = pType;
    }
  }
}
