using System;


namespace ExtCore
{
    /// <summary>
    /// One column of a metric report. Every field is public and set by the caller, and none are
    /// checked here.
    /// </summary>
    public class ExtCore_MetricColumn
    {

        public ExtCore_Context context;

        //	Column Name as displayed
        public string Heading;


        //	Source of data
        public ExtCore_SqlTable  sqltable;

        //	Function for method to calc column value
        public object CalcMethod;


        //	Datatype for column
        public Type ColumnType;


        public ExtCore_MetricColumn(ExtCore_Context context)   
        {
            this.context = context;
        }


    }
}
