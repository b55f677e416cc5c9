namespace ExtCore
{
  public class ExtCore_SqlTable_Instantiable : ExtCore_SqlTable
  {
//### TABLE PROPERTIES

//   .###.....######.##.....##.########.#### ########..########
//   ####....##......##.....##....##.....##.##.....##.##......
//  .####....##......##.....##....##.....##.##......##.##......
//  .####....######.##.....##....##.....##.########..######..
//   ####.....##......##.....##....##.....##.##...##...##......
//   ####....##......##.....##....##.....##.##....##..##......
//   .###.....######...#######.....##....#### ##.....##.########

    public new ExtCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } } static readonly ExtCore_SqlTableStaticData _StaticData = new();

//   .##....##.########.##......##
//   .##...##.....##....##..##..##
//   .##..##......##....##..##..##
//   .#####.......##....##..##..##
//   .##..##......##....##..##..##
//   .##...##.....##....##..##..##
//   .##....##....##.....###..###.

    public ExtCore_SqlTable_Instantiable(ExtCore_Context context                                             ) : base(context                   ) {}
    public ExtCore_SqlTable_Instantiable(ExtCore_Context context, bool flgSelect                             ) : base(context, flgSelect        ) {}
    public ExtCore_SqlTable_Instantiable(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase            ) : base(context, sqldatabase      ) {}
    public ExtCore_SqlTable_Instantiable(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}

    public override void CreateDescriptors() {}
    
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      var ar1 = GetType().GetProperties();
      var ar2 = GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
      return (ar1, ar2);
    }

    public override void SetTableInfo()
    {
    }
  }
}
