/*
 * Defines three immutable records, holding one, four and two SpacesKind values. Each is built
 * through its constructor and changed only through With methods that return a new instance with
 * one field replaced, so an existing option object is never mutated. Equality, hashing and
 * ordering come in typed, object and comparer-taking forms, and the object and comparer-less
 * overloads forward to the typed or generic-comparer versions. Hashes fold every field into one
 * int with the same shift-and-add step, and ToString prints the record through F# printf
 * formatting.
 */
using System;
using System.Diagnostics;
using System.Collections;
using Microsoft.FSharp.Core;
namespace DevExpress.SolriNex.Formatting.Core{
/// <summary>
/// Record with a single SpacesKind; two instances are equal, hash alike and order by that one
/// value.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CoalesceExpressionSpacesOption: IEquatable<CoalesceExpressionSpacesOption>,IComparable<CoalesceExpressionSpacesOption>,IComparable
    ,IStructuralEquatable,IStructuralComparable{

/// <summary>
/// Backing store for AroundCoalesceOperator, set once in the constructor.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly SpacesKind aroundCoalesceOperator;

[CompilationMapping(SourceConstructFlags.Field, 0)]
public SpacesKind AroundCoalesceOperator{
    get{
        return aroundCoalesceOperator;
    }
}

public CoalesceExpressionSpacesOption(SpacesKind aroundCoalesceOperator){
    this.aroundCoalesceOperator=aroundCoalesceOperator;
}
/// <summary>
/// Uses the F# "%+A" pattern, so the record is printed structurally rather than as the default type
/// name.
/// </summary>
public override String ToString(){
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CoalesceExpressionSpacesOption,String>>(new PrintfFormat<FSharpFunc<CoalesceExpressionSpacesOption,String>, Unit, string, string, CoalesceExpressionSpacesOption>("%+A")).Invoke(this);
}

/// <summary>
/// A non-null argument is ordered by LanguagePrimitives.GenericComparer on the single field; a null
/// argument ranks lower than this instance, so the result is 1.
/// </summary>
public int CompareTo(CoalesceExpressionSpacesOption obj){
    
        if(this != null){
        if(obj != null){
        
                return LanguagePrimitives.GenericComparer.Compare(aroundCoalesceOperator,obj.aroundCoalesceOperator);
            
        }
        else return 1;
        }
        else{
          if(obj != null) return -1;
          else return 0;
        }
    
}

/// <summary>
/// The cast makes an object of another type throw InvalidCastException, while null passes through
/// to the typed overload and yields 1.
/// </summary>
public int CompareTo(Object obj){
    return CompareTo((CoalesceExpressionSpacesOption)obj);
}

/// <summary>
/// Same ordering as the typed overload, but the field is compared with the supplied comparer
/// instead of the generic comparer; null again yields 1.
/// </summary>
public int CompareTo(Object obj,IComparer comp){
    CoalesceExpressionSpacesOption tmp=(CoalesceExpressionSpacesOption)obj;
    
        if(this != null){
        if(((CoalesceExpressionSpacesOption)obj != null)){
        
                
                {
                    return aroundCoalesceOperator.CompareTo(tmp.aroundCoalesceOperator,comp);
                };
            
        }
        else return 1;
        }
        else{
          if(((CoalesceExpressionSpacesOption)obj != null)) return -1;
          else return 0;
        }
    
}



/// <summary>
/// Starts from 0, so with one field the result is that field's hash minus 1640531527, wrapping on
/// overflow in the default unchecked context; e.g. a field hash of 1640531530 gives 3.
/// </summary>
public int GetHashCode(IEqualityComparer comp){
    
    if(this != null){
    int num=0;
    num=((num<<6)+(num>>2))-1640531527+aroundCoalesceOperator.GetHashCode(comp);
    return num;
}
    else return 0;
    
}



/// <summary>
/// Uses LanguagePrimitives.GenericEqualityComparer as the default comparer for the structural hash.
/// </summary>
public sealed override int GetHashCode(){
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// Returns false for null or an object of another type; otherwise compares the field with the given
/// comparer.
/// </summary>
public bool Equals(Object obj,IEqualityComparer comp){
    
    
        if(this != null){
        CoalesceExpressionSpacesOption tmp=obj as CoalesceExpressionSpacesOption;
        if(tmp != null){
        
                
                
                    return aroundCoalesceOperator.Equals(tmp.aroundCoalesceOperator, comp);
                
            
        }
        return false;
        }
        else {
          return (obj == null);
        }
    
}



/// <summary>
/// Returns a fresh instance with the new value; with only one field this matches calling the
/// constructor.
/// </summary>
public CoalesceExpressionSpacesOption WithAroundCoalesceOperaor(SpacesKind kind){
    return new CoalesceExpressionSpacesOption(kind);
}

/// <summary>
/// A null argument gives false; otherwise the field is compared with its own Equals.
/// </summary>
public bool Equals(CoalesceExpressionSpacesOption obj){
    
     if(this != null){
      if(obj != null){
         if(aroundCoalesceOperator.Equals(obj.aroundCoalesceOperator)){return true;} else return false;
        }
      else return false;
    }
    else return (obj == null);
    
}



/// <summary>
/// The as cast turns null and foreign types into false before the typed overload is reached.
/// </summary>
public sealed override bool Equals(Object obj){
    CoalesceExpressionSpacesOption tmp=obj as CoalesceExpressionSpacesOption;
    if(tmp != null)return Equals(tmp);
    return false;
}

}
/// <summary>
/// Record with four SpacesKind values, exposed by properties whose Field indexes 0 to 3 follow
/// declaration order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class BaseListSpacesOption: IEquatable<BaseListSpacesOption>,IComparable<BaseListSpacesOption>,IComparable
    ,IStructuralEquatable,IStructuralComparable{

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly SpacesKind beforeColon;
[DebuggerBrowsable(DebuggerBrowsableState.Never )]
internal readonly SpacesKind afterColon;
[DebuggerBrowsable(DebuggerBrowsableState.Never )]
internal readonly SpacesKind beforeBaseListSeparator;
[DebuggerBrowsable(DebuggerBrowsableState.Never )]
internal readonly SpacesKind afterBaseListSeparator;

[CompilationMapping(SourceConstructFlags.Field, 0)]
public SpacesKind BeforeColon{
    get{
        return beforeColon;
    }
}

[CompilationMapping(SourceConstructFlags.Field, 1)]
public SpacesKind AfterColon{
    get{
        return afterColon;
    }
}

[CompilationMapping(SourceConstructFlags.Field, 2)]
public SpacesKind BeforeBaseListSeparator{
    get{
        return beforeBaseListSeparator;
    }
}

[CompilationMapping(SourceConstructFlags.Field, 3)]
public SpacesKind AfterBaseListSeparator{
    get{
        return afterBaseListSeparator;
    }
}

/// <summary>
/// Arguments come in the same order as the Field indexes, and the With methods rely on this order
/// when they rebuild the record.
/// </summary>
public BaseListSpacesOption(SpacesKind beforeColon,SpacesKind afterColon,SpacesKind beforeBaseListSeparator,SpacesKind afterBaseListSeparator){
    this.beforeColon=beforeColon;
    this.afterColon=afterColon;
    this.beforeBaseListSeparator=beforeBaseListSeparator;
    this.afterBaseListSeparator=afterBaseListSeparator;
}
public override String ToString(){
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BaseListSpacesOption,String>>(new PrintfFormat<FSharpFunc<BaseListSpacesOption,String>, Unit, string, string, BaseListSpacesOption>("%+A")).Invoke(this);
}

/// <summary>
/// Two non-null instances are ordered by TriviaFormatting.SpacesOptionsComparers, with null passed
/// as its last argument; null cases are settled here, and a null argument ranks lower.
/// </summary>
public int CompareTo(BaseListSpacesOption obj){
    
        if(this != null){
        if(obj != null){
        
                
                
                    return TriviaFormatting.SpacesOptionsComparers.CompareBaseListSpacesOptions(this,obj,null);
                
            
        }
        else return 1;
        }
        else{
          if(obj != null) return -1;
          else return 0;
        }
    
}

public int CompareTo(Object obj){
    return CompareTo((BaseListSpacesOption)obj);
}

/// <summary>
/// Hands the comparer, this instance, the raw argument and its cast form to
/// SpacesOptionsComparers.CompareBaseListSpacesOptionsWithComparer.
/// </summary>
public int CompareTo(Object obj,IComparer comp){
    BaseListSpacesOption tmp=(BaseListSpacesOption)obj;
    
        if(this != null){
        
                
                
                    return TriviaFormatting.SpacesOptionsComparers.CompareBaseListSpacesOptionsWithComparer(comp, this, obj , tmp ,null);
                
            
        }
        else{
          if(((BaseListSpacesOption)obj != null)) return -1;
          else return 0;
        }
    
}


/// <summary>
/// Folds fields from last to first, afterBaseListSeparator first and beforeColon last. After the
/// first step num is h4 - 1640531527, and each later step shifts and mixes that value before adding
/// the next hash, so field order affects the result.
/// </summary>
public int GetHashCode(IEqualityComparer comp){
    
    if(this != null){
    int num=0;
    num=((num<<6)+(num>>2))-1640531527+afterBaseListSeparator.GetHashCode(comp);
    num=((num<<6)+(num>>2))-1640531527+beforeBaseListSeparator.GetHashCode(comp);
    num=((num<<6)+(num>>2))-1640531527+afterColon.GetHashCode(comp);
    num=((num<<6)+(num>>2))-1640531527+beforeColon.GetHashCode(comp);
    return num;
}
    else return 0;
    
}



public sealed override int GetHashCode(){
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// The &amp;&amp; chain stops at the first field that differs, checking beforeColon through
/// afterBaseListSeparator in declaration order.
/// </summary>
public bool Equals(Object obj,IEqualityComparer comp){
    
    
        if(this != null){
        BaseListSpacesOption tmp=obj as BaseListSpacesOption;
        if(tmp != null){
        
                
                    return beforeColon.Equals(tmp.beforeColon, comp)&&
                afterColon.Equals(tmp.afterColon, comp)&&
                beforeBaseListSeparator.Equals(tmp.beforeBaseListSeparator, comp)&&
                afterBaseListSeparator.Equals(tmp.afterBaseListSeparator, comp);
                
            
        }
        return false;
        }
        else {
          return (obj == null);
        }
    
}



/// <summary>
/// Each With method copies the other three fields and replaces one, leaving this instance
/// unchanged; chain them to change several, e.g. opt.WithBeforeColon(a).WithAfterColon(b).
/// </summary>
public BaseListSpacesOption WithBeforeColon(SpacesKind kind){
    return new BaseListSpacesOption(kind,afterColon, this.beforeBaseListSeparator, this.afterBaseListSeparator);}
public BaseListSpacesOption WithAfterColon(SpacesKind kind){
    return new BaseListSpacesOption(beforeColon,kind, this.beforeBaseListSeparator, this.afterBaseListSeparator);}
public BaseListSpacesOption WithBeforeBaseListSeparator(SpacesKind kind){
    return new BaseListSpacesOption(beforeColon, this.afterColon,kind,afterBaseListSeparator);
}
public BaseListSpacesOption WithAfterBaseListSeparator(SpacesKind kind){
    return new BaseListSpacesOption(beforeColon, this.afterColon, this.beforeBaseListSeparator,kind);
}

/// <summary>
/// Compares fields in declaration order and returns false at the first mismatch; null gives false.
/// </summary>
public bool Equals(BaseListSpacesOption obj){
    
     if(this != null){
      if(obj != null){
         if(beforeColon.Equals(obj.beforeColon)){
         if(afterColon.Equals(obj.afterColon)){
         if(beforeBaseListSeparator.Equals(obj.beforeBaseListSeparator)){
         if(afterBaseListSeparator.Equals(obj.afterBaseListSeparator)){return true;} else return false;
        } else return false;
        } else return false;
        } else return false;
        }
      else return false;
    }
    else return (obj == null);
    
}



/// <summary>
/// The as cast turns null and foreign types into false before the typed overload runs.
/// </summary>
public sealed override bool Equals(Object obj){
    BaseListSpacesOption tmp=obj as BaseListSpacesOption;
    if(tmp != null)return Equals(tmp);
    return false;
}

}
/// <summary>
/// Record with two SpacesKind values for before and after the constructor colon.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CtorInitSpacesOption: IEquatable<CtorInitSpacesOption>,IComparable<CtorInitSpacesOption>,IComparable
    ,IStructuralEquatable,IStructuralComparable{

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly SpacesKind beforeCtorColon;
[DebuggerBrowsable(DebuggerBrowsableState.Never )]
internal readonly SpacesKind afterCtorColon;

[CompilationMapping(SourceConstructFlags.Field, 0)]
public SpacesKind BeforeCtorColon{
    get{
        return beforeCtorColon;
    }
}

[CompilationMapping(SourceConstructFlags.Field, 1)]
public SpacesKind AfterCtorColon{
    get{
        return afterCtorColon;
    }
}

public CtorInitSpacesOption(SpacesKind beforeCtorColon,SpacesKind afterCtorColon){
    this.beforeCtorColon=beforeCtorColon;
    this.afterCtorColon=afterCtorColon;
}
public override String ToString(){
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CtorInitSpacesOption,String>>(new PrintfFormat<FSharpFunc<CtorInitSpacesOption,String>, Unit, string, string, CtorInitSpacesOption>("%+A")).Invoke(this);
}

/// <summary>
/// Lexicographic order: beforeCtorColon decides unless it ties, and only then is afterCtorColon
/// compared; a nonzero first result is returned unchanged, keeping its sign and size.
/// </summary>
public int CompareTo(CtorInitSpacesOption obj){
    
        if(this != null){
        if(obj != null){
        int num;
        num=LanguagePrimitives.GenericComparer.Compare(beforeCtorColon,obj.beforeCtorColon);
                if(num<0){
                  return num;
                }
                else if (0 < num)
                {
                  return num;
                }
                else
                {
                  return LanguagePrimitives.GenericComparer.Compare(afterCtorColon,obj.afterCtorColon);
                }
            
        }
        else return 1;
        }
        else{
          if(obj != null) return -1;
          else return 0;
        }
    
}

public int CompareTo(Object obj){
    return CompareTo((CtorInitSpacesOption)obj);
}

/// <summary>
/// Same lexicographic order as the typed overload, with the supplied comparer used for both fields;
/// the cast throws for an object of another type.
/// </summary>
public int CompareTo(Object obj,IComparer comp){
    CtorInitSpacesOption tmp=(CtorInitSpacesOption)obj;
    
        if(this != null){
        if(((CtorInitSpacesOption)obj != null)){
        int num;
        num=beforeCtorColon.CompareTo(tmp.beforeCtorColon,comp);
                if(num<0){
                  return num;
                }
                else if (0 < num)
                {
                  return num;
                }
                else
                {
                  return afterCtorColon.CompareTo(tmp.afterCtorColon,comp);
                }
            
        }
        else return 1;
        }
        else{
          if(((CtorInitSpacesOption)obj != null)) return -1;
          else return 0;
        }
    
}



/// <summary>
/// Hashes afterCtorColon first and beforeCtorColon second, the reverse of the comparison order.
/// With field hashes a then b, the result is ((x&lt;&lt;6)+(x&gt;&gt;2)) - 1640531527 + b, where x
/// = a - 1640531527.
/// </summary>
public int GetHashCode(IEqualityComparer comp){
    
    if(this != null){
    int num=0;
    num=((num<<6)+(num>>2))-1640531527+afterCtorColon.GetHashCode(comp);
    num=((num<<6)+(num>>2))-1640531527+beforeCtorColon.GetHashCode(comp);
    return num;
}
    else return 0;
    
}



public sealed override int GetHashCode(){
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// Both fields must match under the given comparer, and the &amp;&amp; stops at the first
/// difference.
/// </summary>
public bool Equals(Object obj,IEqualityComparer comp){
    
    
        if(this != null){
        CtorInitSpacesOption tmp=obj as CtorInitSpacesOption;
        if(tmp != null){
        
                
                    return beforeCtorColon.Equals(tmp.beforeCtorColon, comp)&&
                afterCtorColon.Equals(tmp.afterCtorColon, comp);
                
            
        }
        return false;
        }
        else {
          return (obj == null);
        }
    
}



/// <summary>
/// Both With methods return a new record with one colon setting replaced and the other copied from
/// this instance.
/// </summary>
public CtorInitSpacesOption WithBeforeCtorColon(SpacesKind kind){
    return new CtorInitSpacesOption(kind,afterCtorColon);}
public CtorInitSpacesOption WithAfterCtorColon(SpacesKind kind){
    return new CtorInitSpacesOption(beforeCtorColon,kind);}

/// <summary>
/// Checks beforeCtorColon, then afterCtorColon; a null argument gives false.
/// </summary>
public bool Equals(CtorInitSpacesOption obj){
    
     if(this != null){
      if(obj != null){
         if(beforeCtorColon.Equals(obj.beforeCtorColon)){
         if(afterCtorColon.Equals(obj.afterCtorColon)){return true;} else return false;
        } else return false;
        }
      else return false;
    }
    else return (obj == null);
    
}



/// <summary>
/// A null argument or an object of another type returns false without reaching the typed overload.
/// </summary>
public sealed override bool Equals(Object obj){
    CtorInitSpacesOption tmp=obj as CtorInitSpacesOption;
    if(tmp != null)return Equals(tmp);
    return false;
}

}

}
