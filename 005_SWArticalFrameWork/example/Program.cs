using System;
using System.Data;
using SWArtical.FrameWork;

// Prints the rows of StateDefine.GetStateTable(), as a list page's state filter would show them.
class Program
{
    static void Main()
    {
        foreach (DataRow row in StateDefine.GetStateTable().Rows)
            Console.WriteLine(row["ID"] + "\t" + row["Name"]);
    }
}
