/*
 * Each test drives the Compiler form end to end: it fills the private text box, clicks one of
 * three private buttons through reflection, and compares the text of both list boxes. button1 is
 * used to check tokens and tables, button2 parser messages, and button3 quadruples and computed
 * values. Every run builds and disposes a fresh form, so no state carries between cases.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _18_compiler;
using Xunit;

public class CompilerTests {
    /// <summary>
    /// One input covers a declaration list, a plain assignment, and concatenation with repetition,
    /// so tables, operator tokens and temporaries all appear.
    /// </summary>
    const string Program = "string a,b; a=\"x\"; b=a+\"y\"*2;";

    // Creates the form as Program does, types the program, presses the button, reads both lists.
    static (string[] one, string[] two) Run(string button, string program) {
        using (var form = new Compiler()) {
            // Showing the form first matters because PerformClick raises Click only on a button
            // that can be selected.
            form.Show();
            // A misspelled or renamed control makes GetField return null and the call throw, so
            // designer renames break every test.
            T Field<T>(string name) => (T)typeof(Compiler).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Field<TextBox>("textBox1").Text = program;
            Field<Button>(button).PerformClick();
            return (Field<ListBox>("listBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray(),
                    Field<ListBox>("listBox2").Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }
    }

    [Fact]
    public void LexicalOnlyListsTokensAndTables() {
        var (one, two) = Run("button1", Program);
        Assert.Equal("【词】(关键字string, string)", one.First());
        Assert.Equal("【词】(#, #)", one.Last());
        Assert.Contains("【词】(重复运算符, *)", one);
        // The tables are the last two lines of listBox2; after lexing alone, identifiers still
        // carry the {type} and {value} placeholders.
        Assert.Equal(new[] {
            "identifier table: a, {type} , {value}; b, {type} , {value}; ",
            "const table: \"x\" ;\"y\" ;2 ;" }, two.Skip(two.Length - 2));
    }

    [Fact]
    public void LexicalSyntaxParsesTheProgram() {
        Assert.Equal("语法分析结束", Run("button2", Program).one.Last());
    }

    [Fact]
    public void SentimentTranslatesIntoQuadruples() {
        // "y"*2 lands in T1 before + builds T2, so * binds tighter than +; string constants print
        // without quotes and numbering starts at 0.
        Assert.Equal(new[] {
            "(0) ( = , x , null , a )", "(1) ( * , y , 2 , T1 )",
            "(2) ( + , a , T1 , T2 )", "(3) ( = , T2 , null , b )" }, Run("button3", Program).two);
    }

    [Fact]
    public void EmptyInputSaysNoInput() {
        // Each button reports empty input the same way, in listBox1 only.
        foreach (var button in new[] { "button1", "button2", "button3" })
            Assert.Equal(new[] { "no input" }, Run(button, "").one);
    }

    [Fact]
    public void BlanksEndTokensAndLineBreaksAreSkipped() {
        // The \r\n yields no token; jnz to 5 enters the then branch, j to 7 reaches else, and the
        // then branch ends with j 8, one past the last quadruple.
        Assert.Equal(new[] {
            "(0) ( = , x , null , a )", "(1) ( = , y , null , c )", "(2) ( == , a , x , T1 )",
            "(3) ( jnz , T1 , null , 5 )", "(4) ( j , null , null , 7 )", "(5) ( = , a , null , b )",
            "(6) ( j , null , null , 8 )", "(7) ( = , c , null , b )" },
            Run("button3", "string a,b,c; a=\"x\"; c=\"y\";\r\nif (a==\"x\") b=a else b=c;").two);
    }

    [Fact]
    public void UndeclaredIdentifierIsUndefined() {
        // Both an assignment target and a right-hand operand are checked against the declarations.
        foreach (var (program, name) in new[] { ("string a; b=\"x\";", "b"), ("string a; a=c;", "c") }) {
            var (one, two) = Run("button3", program);
            Assert.Contains("语义错误：标识符" + name + "未定义", two);
            Assert.Contains("语法分析出错，强制结束", one);
        }
    }

    [Fact]
    public void LexerTellsKeywordsIdentifiersOperatorsAndErrors() {
        var tokens = new[] { "关键字string, string", "关键字start, start", "关键字if, if", "关键字else, else", "关键字end, end",
            "关键字do, do", "关键字while, while", "标识符, st1", "分隔符逗号, ,", "标识符, whx", "逻辑运算符, <", "逻辑运算符, <=",
            "逻辑运算符, <>", "逻辑运算符, >", "逻辑运算符, >=", "逻辑运算符, ==", "赋值号, =", "数字, 7", "数字, 12", "标识符, dog",
            "error, 无法识别的字符", "标识符, a", "error, 不完整的字符串", "#, #" };
        Assert.Equal(tokens.Select(t => "【词】(" + t + ")"),
            Run("button1", "string start if else end do while st1,whx < <= <> > >= == = 7 12 dog @ a \"ab").one);
        // "st" is a prefix of keywords yet lexes as an identifier.
        Assert.Equal(new[] { "【词】(标识符, a)", "【词】(标识符, st)", "【词】(#, #)" }, Run("button1", "a st").one);
    }

    [Fact]
    public void SyntaxErrorsStopTheParseAndSayWhere() {
        // A missing final semicolon fails a match, while a missing one after the declaration fails
        // production choice.
        foreach (var (program, says) in new[] { ("string a; a=\"x\"", "匹配失败"), ("string a a=\"x\";", "选择产生式") }) {
            var (one, two) = Run("button2", program);
            Assert.Equal("语法分析出错，强制结束", one.Last());
            Assert.Contains(two, line => line.EndsWith(says));
        }
    }

    [Fact]
    public void IfElseWithStartEndBackPatchesItsJumps() {
        // Jump 3 to 7 skips the whole start..end block, and 6 jumps past the else branch to 8.
        Assert.Equal(new[] {
            "(0) ( = , x , null , a )", "(1) ( == , a , x , T1 )", "(2) ( jnz , T1 , null , 4 )", "(3) ( j , null , null , 7 )",
            "(4) ( = , y , null , a )", "(5) ( = , z , null , a )", "(6) ( j , null , null , 8 )", "(7) ( = , w , null , a )" },
            Run("button3", "string a; a=\"x\"; if (a==\"x\") start a=\"y\"; a=\"z\"; end else a=\"w\";").two);
    }

    [Fact]
    public void DoWhileJumpsBackToTheLoopBody() {
        // <> is emitted as !=, and jnz returns to quadruple 1 while it holds.
        Assert.Equal(new[] {
            "(0) ( = , x , null , a )", "(1) ( + , a , q , T1 )", "(2) ( = , T1 , null , a )",
            "(3) ( != , a , qqqq , T2 )", "(4) ( jnz , T2 , null , 1 )" },
            Run("button3", "string a; a=\"x\"; do a=a+\"q\" while (a<>\"qqqq\");").two);
    }

    [Fact]
    public void TranslationComputesTheValues() {
        // "ab"*3 gives ababab, and 12 is read as one number, giving twelve x characters.
        Assert.Contains("identifier table: a, string, ababab; b, string, abababc; c, string, xxxxxxxxxxxx; ",
            Run("button3", "string a,b,c; a=\"ab\"*3; b=a+\"c\"; c=\"x\"*12;").one);
    }

    [Fact]
    public void SemanticErrorsStopTheTranslation() {
        foreach (var (program, says) in new[] { ("string a, a;", "程序错误：更新标识符a类型失败"),
                                                ("string a, b; a=\"x\"; a=b;", "语义错误：标识符b缺少初始值") }) {
            var (one, two) = Run("button3", program);
            Assert.Contains(says, two);
            Assert.Contains("语法分析出错，强制结束", one);
            // Quadruple 0 is a="x" in the second case, so no (1) shows translation stops at the
            // failing statement.
            Assert.DoesNotContain(two, line => line.StartsWith("(1)"));
        }
    }
}
