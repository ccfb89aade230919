using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace _18_compiler {
    public partial class Compiler : Form {
        /// <summary>
        /// Appends to the trace in listBox1 with one "- " per depth level, so depth 2 gives "- -
        /// text".
        /// </summary>
        private void print(String str, int depth = 0) {
            String indent = "";
            for (int i = 0; i < depth; i++)
                indent += "- ";
            listBox1.Items.Add(indent + str);
        }
        /// <summary>
        /// Appends to listBox2, which holds error reports and table dumps.
        /// </summary>
        private void output(String str) {
            listBox2.Items.Add(str);
        }
        /// <summary>
        /// Uses the same character class as the identifier state, lowercase letters and digits. It
        /// serves as lookahead to decide whether a keyword ends here or continues as an identifier.
        /// </summary>
        private bool isIdentifierChar(char ch) {
            return (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9');
        }
        /// <summary>
        /// The program text with '#' appended as the end sentinel; each button handler sets it.
        /// </summary>
        String input_program = "";
        /// <summary>
        /// Index of the next unread character. Only nextInput advances it.
        /// </summary>
        int input_pointer = 0;
        //big state machine
        private twoTuple nextInput(bool debug = false) {
            // Scans one token starting at input_pointer and leaves input_pointer just past it. It
            // returns (type, value); for errors the type is "error" and the value is a message.
            // State 0 is the start, 1 is identifier, 20 is inside a string, and 201, 211 and 221
            // follow '<', '=' and '>'. The 1xx states are keyword prefixes: 101-105 string,
            // 153-154 start, 111 if, 121-123 else, 162 end, 131 do, 141-144 while.
            string attr = "";
            int currentState = 0;
            if (debug)
            {
                listBox2.Items.Add("");
            }
            // input_program always ends with '#', so this loop cannot run past the end, and any
            // '#' earlier in the text also ends scanning. Because the current character is never
            // '#', index input_pointer + 1 is always in range for the keyword lookaheads below.
            while (input_program[input_pointer] != '#') {
                char ch = input_program[input_pointer];
                if (debug)
                {
                    listBox2.Items.Add(currentState + ": " + attr + "-" + ch + "->");
                }
                
                // Whitespace is skipped only before a token starts. In every other state it ends
                // the token and is left for the next call to skip.
                if (currentState == 0 && char.IsWhiteSpace(ch)) {input_pointer++;}
                else {
                    if (currentState == 0) { // S state
                        // Only lowercase a-z start identifiers and keywords. Uppercase letters,
                        // underscores and any other unlisted character fall to the error branch
                        // below.
                        if (ch >= 'a' && ch <= 'z') {
                            if (ch == 's') {
                                currentState = 101;
                                attr = attr + ch;
                                input_pointer++;
                            }else if(ch == 'i') {
                                currentState = 111;
                                attr = attr + ch;
                                input_pointer++;
                            }else if (ch == 'e') {
                                currentState = 121;
                                attr = attr + ch;
                                input_pointer++;
                            }else if (ch == 'd') {
                                currentState = 131;
                                attr = attr + ch;
                                input_pointer++;
                            }else if (ch == 'w') {
                                currentState = 141;
                                attr = attr + ch;
                                input_pointer++;
                            }else { 
                                currentState = 1;
                                attr = attr + ch;
                                input_pointer++;
                            }
                        } else if (ch == '"') {
                            currentState = 20;
                            input_pointer++;
                        } else {
                            if (ch == '<') {
                                currentState = 201;
                                attr = attr + ch;
                                input_pointer++;
                            }else if (ch == '=') {
                                currentState = 211;
                                attr = attr + ch;
                                input_pointer++;
                            }else if (ch == '>') {
                                currentState = 221;
                                attr = attr + ch;
                                input_pointer++;
                            }else if (ch >= '0' && ch <= '9') {
                                attr = attr + ch;
                                input_pointer++;
                                // The '#' sentinel keeps this peek in range. Staying in state 0
                                // with a non-empty attr gathers further digits, so "123;" yields
                                // ("数字", "123") and leaves ';' for the next call.
                                if (input_program[input_pointer] >= '0' && input_program[input_pointer] <= '9')
                                    continue; // the number goes on
                                // Numbers go into the constant table as bare digit strings, while
                                // strings go in quoted, so the two never collide.
                                constable.add(attr);
                                return new twoTuple("数字", attr);
                            }else if (ch == ';') {
                                attr = attr + ch;
                                input_pointer++;
                                return new twoTuple("分隔符分号", attr);
                            }else if (ch == ',') {
                                attr = attr + ch;
                                input_pointer++;
                                return new twoTuple("分隔符逗号", attr);
                            }else if (ch == '(') {
                                attr = attr + ch;
                                input_pointer++;
                                return new twoTuple("左括号", attr);
                            }else if (ch == ')') {
                                attr = attr + ch;
                                input_pointer++;
                                return new twoTuple("右括号", attr);
                            }else if (ch == '+') {
                                attr = attr + ch;
                                input_pointer++;
                                return new twoTuple("连接运算符", attr);
                            }else if (ch == '*') {
                                attr = attr + ch;
                                input_pointer++;
                                return new twoTuple("重复运算符", attr);
                            }else { // error
                                input_pointer++;
                                return new twoTuple("error", "无法识别的字符");
                            }
                        }
                    } else if (currentState == 1) { // identifier state
                        if ((ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9')) {
                            currentState = 1;
                            attr = attr + ch;
                            input_pointer++;
                        } else {
                            // Every identifier is recorded as soon as it is scanned, with empty
                            // type and value. The translator relies on this, because declarations
                            // only set the type of an entry that already exists.
                            identable.addidentifier(attr);
                            // The terminating character is not consumed; the next call starts on
                            // it.
                            return new twoTuple("标识符", attr);
                        }
                    } else if (currentState == 20) { // string state
                        // Only lowercase letters are allowed between the quotes. The opening quote
                        // is not put into attr.
                        if (ch >= 'a' && ch <= 'z') {
                            currentState = 20;
                            attr = attr + ch;
                            input_pointer++;
                        } else if (ch == '"') { // add the quote
                            input_pointer++;
                            // The constant table keeps the quoted form, while the token value is
                            // the bare text. An empty literal "" gives a token with an empty
                            // value.
                            constable.add("\"" + attr + "\"");
                            return new twoTuple("字符串", attr);
                        } else { // error
                            // Any other character, including a space or a digit, yields an error.
                            // The partial string is discarded and scanning resumes after that
                            // character.
                            input_pointer++;
                            return new twoTuple("error", "无法识别的字符");
                        }
                    } else if (currentState == 101) { //key string if else do while
                        // Keyword prefix states move on for the next keyword letter. Any other
                        // character switches to state 1 without being consumed, so the identifier
                        // state re-reads it while attr keeps the prefix. For example, "st1" passes
                        // 101 and 102, then '1' sends it to state 1 and the result is identifier
                        // "st1".
                        if (ch == 't') {
                            currentState = 102;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z')  {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 102) {
                        if (ch == 'r') {
                            currentState = 103;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch == 'a')  {
                            // The shared prefix "st" branches here: 'r' continues toward "string",
                            // 'a' toward "start".
                            currentState = 153;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 103) {
                        if (ch == 'i') {
                            currentState = 104;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z')  {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 104) {
                        if (ch == 'n') {
                            currentState = 105;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 105) {
                        // A keyword is recognised only if the next character cannot continue an
                        // identifier. "string a" gives the keyword, but "strings" falls back to
                        // state 1 and becomes identifier "strings".
                        if (ch == 'g' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字string", attr);
                        }else if (ch >= 'a' && ch <= 'z')  {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 153) {
                        if (ch == 'r') {
                            currentState = 154;
                            attr = attr + ch;
                            input_pointer++;
                        }else  if (ch >= 'a' && ch <= 'z')  {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 154) {
                        if (ch == 't' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字start", attr);
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 111) {
                        if (ch == 'f' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字if", attr);
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 121) {
                        if (ch == 'l') {
                            currentState = 122;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch == 'n')  {
                            // The shared prefix "e" branches here: 'l' continues toward "else",
                            // 'n' toward "end".
                            currentState = 162;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 122) {
                        if (ch == 's') {
                            currentState = 123;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 123) {
                        if (ch == 'e' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字else", attr);
                        }else if (ch >= 'a' && ch <= 'z')  {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 162) {
                        if (ch == 'd' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字end", attr);
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 131) {
                        if (ch == 'o' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字do", attr);
                        }else if (ch >= 'a' && ch <= 'z')  {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 141) {
                        if (ch == 'h') {
                            currentState = 142;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 142) {
                        if (ch == 'i') {
                            currentState = 143;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 143) {
                        if (ch == 'l') {
                            currentState = 144;
                            attr = attr + ch;
                            input_pointer++;
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 144) {
                        if (ch == 'e' && !isIdentifierChar(input_program[input_pointer + 1])) {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("关键字while", attr);
                        }else if (ch >= 'a' && ch <= 'z') {
                            currentState = 1;
                        }
                        else {  // error
                            currentState = 1;
                        }
                    } else if (currentState == 201) {
                        // '<' followed by '=' or '>' forms "<=" or "<>". Otherwise '<' is returned
                        // alone and the following character is left unread.
                        if (ch == '=' || ch == '>') {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("逻辑运算符", attr);
                        }
                        return new twoTuple("逻辑运算符", attr);
                    } else if (currentState == 211) {
                        // "==" is a relational operator; a lone '=' is the assignment sign.
                        if (ch == '=') {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("逻辑运算符", attr);
                        }
                        return new twoTuple("赋值号", attr);
                    } else if (currentState == 221) {
                        // '>' followed by '=' forms ">="; otherwise '>' is returned alone.
                        if (ch == '=') {
                            attr = attr + ch;
                            input_pointer++;
                            return new twoTuple("逻辑运算符", attr);
                        }
                        return new twoTuple("逻辑运算符", attr);
                    } else { // error
                        input_pointer++;
                        return new twoTuple("error", "无法识别的字符");
                    }
                }
            }
            //last one
            if (currentState == 1 || (currentState > 100 && currentState < 200)) {
                // Reached only when the sentinel ends a token. A partial keyword such as "whi" at
                // the end of input is returned and recorded as an identifier.
                currentState = 999;
                identable.addidentifier(attr);
                return new twoTuple("标识符", attr);
            } else if (currentState == 201 || currentState == 221) {
                currentState = 999;
                return new twoTuple("逻辑运算符", attr);
            } else if (currentState == 20) {
                // A string still open when '#' arrives is reported as incomplete.
                currentState = 999;
                return new twoTuple("error", "不完整的字符串");
            } else if (currentState == 211) {
                currentState = 999;
                return new twoTuple("赋值号", attr);
            } else { // last
                // Returned without moving input_pointer, so repeated calls keep yielding the end
                // token.
                return new twoTuple("#", "#");
            }
        }

        /*
         * 递归子程序 
         * 语法分析
         */

        //recursion sub-program
        twoTuple presentInput;

        /// <summary>
        /// Consumes the lookahead if its type equals the expected one and fetches the next token
        /// into presentInput. On failure nothing is consumed and presentInput is left unchanged, so
        /// every caller stops on false.
        /// </summary>
        private bool match(String type, int depth = 0) {
            if (presentInput.type == type) {
                print("【语】文法：" + type + "，读头：" + presentInput.type + "，匹配成功", depth);
                presentInput = nextInput();
                print("【词】下一个单词：(" + presentInput.type + ", " + presentInput.value + ")", depth);
                if (presentInput.type == "#") {
                    print("词法分析结束");
                }
                return true;
            } else {
                print("【语】error: " + type + "与读头" + presentInput.type + "匹配失败", depth);
                // input_pointer already points past the lookahead token, so the reported position
                // is just after the token that failed to match.
                output("[" + input_pointer + "前]: " + type + "与读头 (" + presentInput.type + "," + presentInput.value + ") 匹配失败");
                return false;
            }
        }
        /// <summary>
        /// Recursive-descent LL(1) check of the grammar shown in the trace. presentInput must
        /// already hold the first token. Each parse method returns false on the first error and its
        /// callers unwind without recovery.
        /// </summary>
        private bool parseProgram(int depth = 0) {
            print("【语】<程序> →<变量说明部分>;<语句部分>");

            print("【DEBUG】开始处理<程序> →【<变量说明部分>】;<语句部分>", depth + 1);
            if (!parseVarExplainSection(depth + 1))
                return false;

            print("【DEBUG】开始处理<程序> →<变量说明部分>【;】<语句部分>", depth + 1);
            if (!match("分隔符分号", depth + 1))
                return false;

            print("【DEBUG】开始处理<程序> →<变量说明部分>;【<语句部分>】", depth + 1);
            if (!parseStatementSection(depth + 1))
                return false;

            print("【done】<程序> →<变量说明部分>;<语句部分>,处理成功", depth + 1);
            return true;
        }
        private bool parseVarExplainSection(int depth) {
            print("【语】<变量说明部分> → string<标识符列表>", depth);

            print("【DEBUG】开始处理<变量说明部分> → 【string】<标识符列表>", depth + 1);
            if (!match("关键字string", depth + 1))
                return false;

            print("【DEBUG】开始处理<变量说明部分> → string【<标识符列表>】", depth + 1);
            if (!parseIdentifierList(depth + 1))
                return false;

            print("【done】<变量说明部分> → string<标识符列表>,处理成功", depth + 1);
            return true;

        }
        private bool parseIdentifierList(int depth) {
            print("【语】<标识符列表>  → <标识符><标识符列表prime>", depth);

            print("【DEBUG】开始处理<标识符列表>  →【<标识符>】<标识符列表prime>", depth + 1);
            if (!match("标识符", depth + 1))
                return false;

            print("【DEBUG】开始处理<标识符列表>  →<标识符>【<标识符列表prime>】", depth + 1);
            if (!parseIdentifierListPrime(depth + 1))
                return false;

            print("【done】<标识符列表>  → <标识符><标识符列表prime>,处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// Chooses a production by the single lookahead token. The empty production is taken on ';'
        /// or '#', the tokens that can follow an identifier list; anything else is an error.
        /// </summary>
        private bool parseIdentifierListPrime(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "分隔符逗号") {
                print("【语】选择 <标识符列表prime>  → ，<标识符><标识符列表prime>", depth);

                print("【DEBUG】开始处理<标识符列表prime>  →【 ，<标识符>】<标识符列表prime>", depth + 1);
                if (!match("分隔符逗号", depth + 1))
                    return false;

                if (!match("标识符", depth + 1))
                    return false;

                print("【DEBUG】开始处理<标识符列表prime>  → ，<标识符>【<标识符列表prime>】", depth + 1);
                if (!parseIdentifierListPrime(depth + 1))
                    return false;

                print("【done】<标识符列表prime>  → ，<标识符><标识符列表prime>,处理成功", depth + 1);
                return true;

            } else if (presentInput.type == "分隔符分号" || presentInput.type == "#") {
                print("【语】选择 <标识符列表prime>  → 空串", depth + 1);
                print("【done】<标识符列表prime>  → 空串,处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseIdentifierListPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool parseStatementSection(int depth) {
            print("【语】<语句部分>  → <语句>;<语句部分prime>", depth);

            print("【DEBUG】开始处理<语句部分>  → 【<语句>】;<语句部分prime>", depth + 1);
            if (!parseStatement(depth + 1))
                return false;

            print("【DEBUG】开始处理<语句部分>  → <语句>【;】<语句部分prime>", depth + 1);
            if (!match("分隔符分号", depth + 1))
                return false;

            print("【DEBUG】开始处理<语句部分>  → <语句>;【<语句部分prime>】", depth + 1);
            if (!parseStatementSectionPrime(depth + 1))
                return false;

            print("【done】<语句部分>  → <语句>;<语句部分prime>,处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// The empty production applies on '#' or "end", the tokens that can follow a statement
        /// section at top level or inside start ... end.
        /// </summary>
        private bool parseStatementSectionPrime(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            // Identifier, if and do are the tokens a statement can begin with, matching the
            // choices in parseStatement.
            if (presentInput.type == "标识符" || presentInput.type == "关键字if" || presentInput.type == "关键字do") {
                print("【语】选择 <语句部分prime>  → <语句>;<语句部分prime>", depth);

                print("【DEBUG】开始处理 <语句部分prime>  → 【<语句>】;<语句部分prime>", depth + 1);
                if (!parseStatement(depth + 1))
                    return false;

                print("【DEBUG】开始处理 <语句部分prime>  → <语句>【;】<语句部分prime>", depth + 1);
                if (!match("分隔符分号", depth + 1))
                    return false;

                print("【DEBUG】开始处理 <语句部分prime>  → <语句>;【<语句部分prime>】", depth + 1);
                if (!parseStatementSectionPrime(depth + 1))
                    return false;

                print("【done】<语句部分prime>  → <语句>;<语句部分prime>,处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "#" || presentInput.type == "关键字end") {
                print("【语】选择 <语句部分prime>  → 空串", depth + 1);
                print("【done】 <语句部分prime>  → 空串,处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseStatementSectionPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }

        }
        private bool parseStatement(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "标识符") {
                print("【语】选择<语句> → <赋值语句>", depth);

                print("【DEBUG】开始处理<语句> → 【<赋值语句>】", depth + 1);
                if (!parseAssignStatement(depth + 1))
                    return false;

                print("【done】 <语句> → <赋值语句>, 处理成功", depth + 1);
                return true;

            } else if (presentInput.type == "关键字if") {
                print("【语】选择<语句> → <条件语句>", depth);

                print("【DEBUG】开始处理<语句> → 【 <条件语句>】", depth + 1);
                if (!parseIfStatement(depth + 1))
                    return false;

                print("【done】 <语句> → <条件语句>, 处理成功", depth + 1);
                return true;

            } else if (presentInput.type == "关键字do") {
                print("【语】选择<语句> → <循环语句>", depth);

                print("【DEBUG】开始处理<语句> → 【<循环语句>】", depth + 1);
                if (!parseWhileStatement(depth + 1))
                    return false;

                print("【done】 <语句> → <循环语句>, 处理成功", depth + 1);
                return true;

            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseStatement]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool parseAssignStatement(int depth) {
            print("【语】<赋值语句> → <标识符>=<表达式>", depth);

            print("【DEBUG】开始处理<赋值语句> → 【<标识符>=】<表达式>", depth + 1);
            if (!match("标识符", depth + 1))
                return false;
            if (!match("赋值号", depth + 1))
                return false;

            print("【DEBUG】开始处理<赋值语句> → <标识符>=【<表达式>】", depth + 1);
            if (!parseExpression(depth + 1))
                return false;

            print("【done】<赋值语句> → <标识符>=<表达式>, 处理成功", depth + 1);
            return true;
        }
        private bool parseExpression(int depth) {
            print("【语】<表达式> →  <项><表达式prime>", depth);

            print("【DEBUG】开始处理<表达式> →  【<项>】<表达式prime>", depth + 1);
            if (!parseExpressionItem(depth + 1))
                return false;

            print("【DEBUG】开始处理<表达式> →  <项>【<表达式prime>】", depth + 1);
            if (!parseExpressionPrime(depth + 1))
                return false;

            print("【done】<表达式> →  <项><表达式prime>, 处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// The empty production is accepted on the tokens that can follow an expression: '#', ';',
        /// a relational operator, ')', "else" and "while".
        /// </summary>
        private bool parseExpressionPrime(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "连接运算符") {
                print("【语】选择 <表达式prime>→<连接运算符><项><表达式prime>", depth);

                print("【DEBUG】开始处理<表达式prime>→【<连接运算符>】<项><表达式prime>", depth + 1);
                if (!match("连接运算符", depth + 1))
                    return false;

                print("【DEBUG】开始处理<表达式prime>→<连接运算符>【<项>】<表达式prime>", depth + 1);
                if (!parseExpressionItem(depth + 1))
                    return false;

                print("【DEBUG】开始处理<表达式prime>→<连接运算符><项>【<表达式prime>】", depth + 1);
                if (!parseExpressionPrime(depth + 1))
                    return false;

                print("【done】<表达式prime>→<连接运算符><项><表达式prime>, 处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "#" || presentInput.type == "分隔符分号" || presentInput.type == "逻辑运算符" || presentInput.type == "右括号" ||
                presentInput.type == "关键字else" || presentInput.type == "关键字while") {
                print("【语】选择 <表达式prime>  → 空串", depth + 1);
                print("【done】<表达式prime>  → 空串, 处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseExpressionPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool parseExpressionItem(int depth) {
            print("【语】<项> → <因子><项Prime> ", depth);

            print("【DEBUG】开始处理<项> → 【<因子>】<项Prime>", depth + 1);
            if (!parseExpressionFactor(depth + 1))
                return false;

            print("【DEBUG】开始处理<项> → <因子>【<项Prime>】", depth + 1);
            if (!parseExpressionItemPrime(depth + 1))
                return false;

            print("【done】<项> → <因子><项Prime>, 处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// Uses the same follow set as parseExpressionPrime plus '+', since a term can be followed
        /// by a concatenation.
        /// </summary>
        private bool parseExpressionItemPrime(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "重复运算符") {
                print("【语】选择 <项Prime> →<重复运算符><数字><项Prime>", depth);

                print("【DEBUG】开始处理<项Prime> →【<重复运算符><数字>】<项Prime>", depth + 1);
                if (!match("重复运算符", depth + 1))
                    return false;
                // The repeat operator must be followed by a number literal, not an identifier or
                // an expression.
                if (!match("数字", depth + 1))
                    return false;

                print("【DEBUG】开始处理<项Prime> →<重复运算符><数字>【<项Prime>】", depth + 1);
                if (!parseExpressionItemPrime(depth + 1))
                    return false;

                print("【done】<项Prime> →<重复运算符><数字><项Prime>, 处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "连接运算符" || presentInput.type == "#" || presentInput.type == "分隔符分号" || presentInput.type == "逻辑运算符" || presentInput.type == "右括号" || presentInput.type == "关键字else" || presentInput.type == "关键字while") {
                print("【语】选择 <项Prime>  → 空串", depth);
                print("【done】<项Prime>  → 空串, 处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseExpressionItemPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool parseExpressionFactor(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "标识符") {
                print("【语】选择 <因子> → <标识符>", depth);

                if (!match("标识符", depth + 1))
                    return false;

                print("【done】  <因子> → <标识符>, 处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "字符串") {

                print("【语】选择 <因子>  → <字符串>", depth);

                if (!match("字符串", depth + 1))
                    return false;

                print("【done】 <因子>  → <字符串>, 处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "左括号") {

                print("【语】选择 <因子>  →(<表达式>)", depth);
                if (!match("左括号", depth + 1))
                    return false;

                print("【DEBUG】开始处理<项> → <因子>  →(【<表达式>】", depth + 1);
                if (!parseExpression(depth + 1))
                    return false;

                if (!match("右括号", depth + 1))
                    return false;

                print("【done】<因子>  →(<表达式>), 处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseExpressionFactor]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        /// <summary>
        /// Both branches are required; the grammar has no if without else.
        /// </summary>
        private bool parseIfStatement(int depth) {
            print("【语】<条件语句> → if （<条件>） <嵌套语句> else <嵌套语句>", depth);

            print("【DEBUG】开始处理<条件语句> → 【if （】<条件>） <嵌套语句> else <嵌套语句>", depth + 1);
            if (!match("关键字if", depth + 1))
                return false;
            if (!match("左括号", depth + 1))
                return false;

            print("【DEBUG】开始处理<条件语句> → if （【<条件>】） <嵌套语句> else <嵌套语句>", depth + 1);
            if (!parseLogicExpression(depth + 1))
                return false;

            print("【DEBUG】开始处理<条件语句> → if （<条件>【）】 <嵌套语句> else <嵌套语句>", depth + 1);
            if (!match("右括号", depth + 1))
                return false;

            print("【DEBUG】开始处理<条件语句> → if （<条件>）【 <嵌套语句>】 else <嵌套语句>", depth + 1);
            if (!parseNestedStatement(depth + 1))
                return false;

            print("【DEBUG】开始处理<条件语句> → if （<条件>） <嵌套语句> 【else】 <嵌套语句>", depth + 1);
            if (!match("关键字else", depth + 1))
                return false;

            print("【DEBUG】开始处理<条件语句> → if （<条件>） <嵌套语句> else 【<嵌套语句>】", depth + 1);
            if (!parseNestedStatement(depth + 1))
                return false;

            print("【done】<条件语句> → if （<条件>） <嵌套语句> else <嵌套语句>, 处理成功", depth + 1);
            return true;
        }
        private bool parseLogicExpression(int depth) {
            print("【语】<条件> → <表达式><关系运算符><表达式>", depth);

            print("【DEBUG】开始处理<条件> → 【<表达式>】<关系运算符><表达式>", depth + 1);
            if (!parseExpression(depth + 1))
                return false;

            print("【DEBUG】开始处理<条件> → <表达式>【<关系运算符>】<表达式>", depth + 1);
            if (!match("逻辑运算符", depth + 1))
                return false;

            print("【DEBUG】开始处理<条件> → <表达式><关系运算符>【<表达式>】", depth + 1);
            if (!parseExpression(depth + 1))
                return false;

            print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// A nested statement is either one statement or a start ... end block.
        /// </summary>
        private bool parseNestedStatement(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "标识符" || presentInput.type == "关键字if" || presentInput.type == "关键字do") {
                print("【语】选择 <嵌套语句> → <语句>", depth);

                print("【DEBUG】开始处理<嵌套语句> → 【<语句>】", depth + 1);
                if (!parseStatement(depth + 1))
                    return false;

                print("【done】 <嵌套语句> → <语句>, 处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "关键字start") {

                print("【语】选择 <嵌套语句> → <复合语句>", depth);
                print("【DEBUG】开始处理 <嵌套语句> → 【<复合语句>】", depth + 1);
                if (!parseCompoundStatement(depth + 1))
                    return false;

                print("【done】 <嵌套语句> → <复合语句>, 处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[parseNestedStatement]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool parseCompoundStatement(int depth) {
            print("【语】<复合语句> → start <语句部分> end", depth);

            print("【DEBUG】开始处理 <复合语句> → 【start 】<语句部分> end", depth + 1);
            if (!match("关键字start", depth + 1))
                return false;

            print("【DEBUG】开始处理 <复合语句> → start 【<语句部分>】 end", depth + 1);
            if (!parseStatementSection(depth + 1))
                return false;

            print("【DEBUG】开始处理 <复合语句> → start <语句部分>【 end】", depth + 1);
            if (!match("关键字end", depth + 1))
                return false;

            print("【done】<复合语句> → start <语句部分> end, 处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// The body comes before the condition, and the condition must be in parentheses.
        /// </summary>
        private bool parseWhileStatement(int depth) {
            print("【语】<循环语句> →  do <嵌套语句>while （<条件>）", depth);

            print("【DEBUG】开始处理 <循环语句> →  【do】 <嵌套语句>while （<条件>）", depth + 1);
            if (!match("关键字do", depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do 【<嵌套语句>】while （<条件>）", depth + 1);
            if (!parseNestedStatement(depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do <嵌套语句>【while （】<条件>）", depth + 1);
            if (!match("关键字while", depth + 1))
                return false;
            if (!match("左括号", depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do <嵌套语句>while【 （【<条件>）】", depth + 1);
            if (!parseLogicExpression(depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do <嵌套语句>while （<条件>【）】", depth + 1);
            if (!match("右括号", depth + 1))
                return false;

            print("【done】<循环语句> →  do <嵌套语句>while （<条件>）, 处理成功", depth + 1);
            return true;
        }



        /*
         * 翻译程序
         * 语义分析
         * 
         */

        identifierTable identable;
        constTable constable;
        tempVarTable tempvartable;
        fourTupleTable middlecodetable;


        /// <summary>
        /// Follows the same grammar as parseProgram, but every step also fills the symbol table,
        /// emits quadruples to middlecodetable and computes string values during translation.
        /// Quadruple indices continue from the current NXQ, so the tables are cleared by the caller
        /// first.
        /// </summary>
        private bool translateProgram(int depth = 0) {
            print("【语】<程序> →<变量说明部分>;<语句部分>#", 0);

            print("【DEBUG】开始处理<程序> →【<变量说明部分>】;<语句部分>", depth + 1);
            if (!translateVarExplainSection(depth + 1)) {
                output("语义错误：<变量说明部分>翻译失败");
                return false;
            }

            print("【DEBUG】开始处理<程序> →<变量说明部分>【;】<语句部分>", depth + 1);
            if (!match("分隔符分号", depth + 1)) {
                output("语法错误：缺少分隔符");
                return false;
            }
            print("【DEBUG】开始处理<程序> →<变量说明部分>;【<语句部分>】", depth + 1);
            if (!translateStatementSection(depth + 1)) {
                output("语义错误：<语句部分>翻译失败");
                return false;
            }
            print("【done】<程序> →<变量说明部分>;<语句部分>,处理成功", depth + 1);
            return true;
        }
        private bool translateVarExplainSection(int depth) {
            print("【语】<变量说明部分> → string<标识符列表>", depth);

            print("【DEBUG】开始处理<变量说明部分> → 【string】<标识符列表>", depth + 1);
            if (!match("关键字string", depth + 1)) {
                output("语法错误：缺少变量说明");
                return false;
            }

            print("【DEBUG】开始处理<变量说明部分> → string【<标识符列表>】", depth + 1);
            if (!translateIdentifierList("string", depth + 1)) {
                output("语义错误：<标识符列表>翻译失败");
                return false;
            }

            print("【done】<变量说明部分> → string<标识符列表>,处理成功", depth + 1);
            return true;

        }
        /// <summary>
        /// type is the declared type name. It is passed down so every name in the list gets the
        /// same one.
        /// </summary>
        private bool translateIdentifierList(String type, int depth) {
            print("【语】<标识符列表>  → <标识符><标识符列表prime>", depth);

            print("【DEBUG】开始处理<标识符列表>  →【<标识符>】<标识符列表prime>", depth + 1);
            // The name is read before match, which replaces presentInput with the next token.
            String identifierName = presentInput.value;
            if (!match("标识符", depth + 1)) {
                output("语法错误：缺少标识符");
                return false;
            }
            print("【翻】填写标识符" + identifierName + "类型为" + type, depth + 1);
            // This fails if the name already has a type, so a name declared twice, as in "string
            // a, a", stops translation here.
            if (!identable.inputTypeByName(identifierName, type)) {
                output("程序错误：更新标识符" + identifierName + "类型失败");
                return false;
            }

            print("【DEBUG】开始处理<标识符列表>  →<标识符>【<标识符列表prime>】", depth + 1);
            if (!translateIdentifierListPrime(type, depth + 1)) {
                output("语义错误：<标识符列表prime>1翻译失败");
                return false;
            }

            print("【done】<标识符列表>  → <标识符><标识符列表prime>,处理成功", depth + 1);
            return true;
        }
        private bool translateIdentifierListPrime(String type, int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "分隔符逗号") {
                print("【语】选择 <标识符列表prime>  → ，<标识符><标识符列表prime>", depth);

                print("【DEBUG】开始处理<标识符列表prime>  →【 ，】<标识符><标识符列表prime>", depth + 1);
                if (!match("分隔符逗号", depth + 1)) {
                    output("语法错误：缺少分隔符逗号");
                    return false;
                }

                print("【DEBUG】开始处理<标识符列表prime>  → ，【<标识符>】<标识符列表prime>", depth + 1);
                String identifierName = presentInput.value;
                if (!match("标识符", depth + 1)) {
                    output("语法错误：缺少标识符");
                    return false;
                }
                print("【翻】填写标识符" + identifierName + "类型为" + type, depth + 1);
                if (!identable.inputTypeByName(identifierName, type)) {
                    output("程序错误：更新标识符" + identifierName + "类型失败");
                    return false;
                }
                print("【DEBUG】开始处理<标识符列表prime>  → ，<标识符>【<标识符列表prime>】", depth + 1);
                if (!translateIdentifierListPrime(type, depth + 1)) {
                    output("语义错误：<标识符列表prime>2翻译失败");
                    return false;
                }

                print("【done】<标识符列表prime>  → ，<标识符><标识符列表prime>,处理成功", depth + 1);
                return true;

            } else if (presentInput.type == "分隔符分号" || presentInput.type == "#") {
                print("【语】选择 <标识符列表prime>  → 空串", depth + 1);
                print("【done】<标识符列表prime>  → 空串,处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateIdentifierListPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool translateStatementSection(int depth) {
            print("【语】<语句部分>  → <语句>;<语句部分prime>", depth);

            print("【DEBUG】开始处理<语句部分>  → 【<语句>】;<语句部分prime>", depth + 1);
            if (!translateStatement(depth + 1)) {
                output("语义错误：<语句>1翻译失败");
                return false;
            }

            print("【DEBUG】开始处理<语句部分>  → <语句>【;】<语句部分prime>", depth + 1);
            if (!match("分隔符分号", depth + 1)) {
                output("语法错误：缺少分隔符分号");
                return false;
            }

            print("【DEBUG】开始处理<语句部分>  → <语句>;【<语句部分prime>】", depth + 1);
            if (!translateStatementSectionPrime(depth + 1)) {
                output("语义错误：<语句部分prime>1翻译失败");
                return false;
            }

            print("【done】<语句部分>  → <语句>;<语句部分prime>,处理成功", depth + 1);
            return true;
        }
        private bool translateStatementSectionPrime(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "标识符" || presentInput.type == "关键字if" || presentInput.type == "关键字do") {
                print("【语】选择 <语句部分prime>  → <语句>;<语句部分prime>", depth);

                print("【DEBUG】开始处理 <语句部分prime>  → 【<语句>】;<语句部分prime>", depth + 1);
                if (!translateStatement(depth + 1)) {
                    output("语义错误：<语句>2翻译失败");
                    return false;
                }

                print("【DEBUG】开始处理 <语句部分prime>  → <语句>【;】<语句部分prime>", depth + 1);
                if (!match("分隔符分号", depth + 1)) {
                    output("语法错误：缺少分隔符分号");
                    return false;
                }

                print("【DEBUG】开始处理 <语句部分prime>  → <语句>;【<语句部分prime>】", depth + 1);
                if (!translateStatementSectionPrime(depth + 1)) {
                    output("语义错误：<语句部分prime>2翻译失败");
                    return false;
                }

                print("【done】<语句部分prime>  → <语句>;<语句部分prime>,处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "#" || presentInput.type == "关键字end") {
                print("【语】选择 <语句部分prime>  → 空串", depth + 1);
                print("【done】 <语句部分prime>  → 空串,处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateStatementSectionPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }

        }
        private bool translateStatement(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "标识符") {
                print("【语】选择<语句> → <赋值语句>", depth);

                print("【DEBUG】开始处理<语句> → 【<赋值语句>】", depth + 1);
                if (!translateAssignStatement(depth + 1)) {
                    output("语义错误：<赋值语句>翻译失败");
                    return false;
                }

                print("【done】 <语句> → <赋值语句>, 处理成功", depth + 1);
                return true;

            } else if (presentInput.type == "关键字if") {
                print("【语】选择<语句> → <条件语句>", depth);

                print("【DEBUG】开始处理<语句> → 【 <条件语句>】", depth + 1);
                if (!translateIfStatement(depth + 1)) {
                    output("语义错误：<条件语句>翻译失败");
                    return false;
                }

                print("【done】 <语句> → <条件语句>, 处理成功", depth + 1);
                return true;

            } else if (presentInput.type == "关键字do") {
                print("【语】选择<语句> → <循环语句>", depth);

                print("【DEBUG】开始处理<语句> → 【<循环语句>】", depth + 1);
                if (!translateWhileStatement(depth + 1)) {
                    output("语义错误：<循环语句>翻译失败");
                    return false;
                }

                print("【done】 <语句> → <循环语句>, 处理成功", depth + 1);
                return true;

            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateStatement]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool translateAssignStatement(int depth) {
            print("【语】<赋值语句> → <标识符>=<表达式>", depth);

            print("【DEBUG】开始处理<赋值语句> → 【<标识符>】=<表达式>", depth + 1);
            String identifierName = presentInput.value;
            if (!match("标识符", depth + 1)) {
                output("语法错误：缺少标识符");
                return false;
            }

            // An empty type means the identifier was scanned but never declared in the string
            // list.
            if (identable.getTypeByName(identifierName) == "") {
                output("语义错误：标识符" + identifierName + "未定义");
                return false;
            }

            print("【翻】获取赋值语句标识符" + identifierName, depth + 1);

            print("【DEBUG】开始处理<赋值语句> → <标识符>【=】<表达式>", depth + 1);
            if (!match("赋值号", depth + 1)) {
                output("语法错误：缺少赋值号");
                return false;
            }

            print("【DEBUG】开始处理<赋值语句> → <标识符>=【<表达式>】", depth + 1);
            identifier E = translateExpression(depth + 1);
            if (E == null) {
                output("语义错误：<表达式>计算错误");
                return false;
            }
                
            print("【翻】更新标识符" + identifierName + "值为" + E.value, depth + 1);
            // Values are updated as each assignment is translated, in source order, whatever the
            // enclosing condition or loop.
            identable.updateValueByName(identifierName, E.value);

            print("【翻】输出赋值语句四元式", depth + 1);
            // The quadruple form is (=, source, null, target). For a string literal the source
            // operand is the literal text itself.
            middlecodetable.add("=", E.name, "null", identifierName);

            print("【done】<赋值语句> → <标识符>=<表达式>, 处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// Returns an identifier holding the operand name used in quadruples and the value computed
        /// so far, or null after an error has been reported.
        /// </summary>
        private identifier translateExpression(int depth) {
            print("【语】<表达式> →  <项><表达式prime>", depth);

            print("【DEBUG】开始处理<表达式> →  【<项>】<表达式prime>", depth + 1);
            identifier E0 = translateExpressionItem(depth + 1);
            if (E0 == null) {
                output("语义错误：<项>计算错误");
                return null;
            }
                

            print("【DEBUG】开始处理<表达式> →  <项>【<表达式prime>】", depth + 1);
            identifier E = translateExpressionPrime(E0, depth + 1);
            if (E == null) {
                output("语义错误：<表达式prime>计算错误");
                return null;
            }

            print("【done】<表达式> →  <项><表达式prime>, 处理成功", depth + 1);
            return E;
        }
        /// <summary>
        /// E0 is the value accumulated to the left. Each '+' builds a new temporary and passes it
        /// down as the next E0, so concatenation is left-associative. With no earlier temporaries,
        /// a + "x" + b emits (+, a, x, T1) then (+, T1, b, T2) and returns T2.
        /// </summary>
        private identifier translateExpressionPrime(identifier E0, int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "连接运算符") {
                print("【语】选择 <表达式prime>→<连接运算符><项><表达式prime>", depth);

                print("【DEBUG】开始处理<表达式prime>→【<连接运算符>】<项><表达式prime>", depth + 1);
                if (!match("连接运算符", depth + 1)) {
                    output("语法错误：缺少连接运算符");
                    return null;
                }

                print("【DEBUG】开始处理<表达式prime>→<连接运算符>【<项>】<表达式prime>", depth + 1);
                identifier E1 = translateExpressionItem(depth + 1);
                if(E1 == null) {
                    output("语义错误：<项>计算错误");
                    return null;
                }
                print("【翻】创建加法运算临时变量", depth + 1);
                identifier temp = tempvartable.createTempVar();
                print("【翻】产生加法运算四元式", depth + 1);
                middlecodetable.add("+", E0.name, E1.name, temp.name);
                // The result's value is the two values joined; its type is taken from the right
                // operand.
                temp.type = E1.type;
                temp.value = E0.value + E1.value;

                print("【DEBUG】开始处理<表达式prime>→<连接运算符><项>【<表达式prime>】", depth + 1);
                identifier E = translateExpressionPrime(temp, depth + 1);
                if (E == null) {
                    output("语义错误：<表达式prime>计算错误");
                    return null;
                }

                print("【done】<表达式prime>→<连接运算符><项><表达式prime>, 处理成功", depth + 1);
                return E;
            } else if (presentInput.type == "#" || presentInput.type == "分隔符分号" || presentInput.type == "逻辑运算符" || presentInput.type == "右括号" ||
                presentInput.type == "关键字else" || presentInput.type == "关键字while") {
                print("【语】选择 <表达式prime>  → 空串", depth + 1);
                print("【done】<表达式prime>  → 空串, 处理成功", depth + 1);
                return E0;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateExpressionPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return null;
            }
        }
        private identifier translateExpressionItem(int depth) {
            print("【语】<项> → <因子><项Prime> ", depth);

            print("【DEBUG】开始处理<项> → 【<因子>】<项Prime>", depth + 1);
            identifier E0 = translateExpressionFactor(depth + 1);
            if (E0 == null) {
                output("语义错误：<因子>计算错误");
                return null;
            }
               

            print("【DEBUG】开始处理<项> → <因子>【<项Prime>】", depth + 1);
            identifier E = translateExpressionItemPrime(E0, depth + 1);
            if (E == null) {
                output("语义错误：<项Prime>计算错误");
                return null;
            }
            print("【done】<项> → <因子><项Prime>, 处理成功", depth + 1);
            return E;
        }
        private identifier translateExpressionItemPrime(identifier E0, int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "重复运算符") {
                print("【语】选择 <项Prime> →<重复运算符><数字><项Prime>", depth);

                print("【DEBUG】开始处理<项Prime> →【<重复运算符>】<数字><项Prime>", depth + 1);
                if (!match("重复运算符", depth + 1)) {
                    output("语法错误：缺少重复运算符");
                    return null;
                }

                // The digit text is kept as written for the quadruple's second operand.
                String strrep = presentInput.value;
                print("【DEBUG】开始处理<项Prime> →<重复运算符>【<数字>】<项Prime>", depth + 1);
                if (!match("数字", depth + 1)) {
                    output("语法错误：缺少数字");
                    return null;
                }
                // If the digits exceed the Int32 range, Convert.ToInt32 throws OverflowException
                // and the catch leaves the count at 0. The value then becomes empty, while the
                // quadruple still shows the digits as written.
                int intrep = 0;
                try {
                    intrep = Convert.ToInt32(strrep);
                } catch (Exception) { }

                print("【翻】创建乘法运算临时变量", depth + 1);
                identifier temp = tempvartable.createTempVar();
                print("【翻】产生乘法运算四元式", depth + 1);
                middlecodetable.add("*", E0.name, strrep, temp.name);
                temp.value = "";
                // Repeats the operand's value intrep times: "ab" * 3 gives "ababab", and a count
                // of 0 gives an empty string.
                for (int i = 0; i < intrep; i++) {
                    temp.value += E0.value;
                }
                temp.type = "string";

                print("【DEBUG】开始处理<项Prime> →<重复运算符><数字>【<项Prime>】", depth + 1);
                // Chained '*' also runs left to right with the new temporary as the left operand,
                // so "a" * 2 * 3 yields six a's.
                identifier E = translateExpressionItemPrime(temp, depth + 1);
                if (E == null) {
                    output("语义错误：<项Prime>计算错误");
                    return null;
                }

                print("【done】<项Prime> →<重复运算符><数字><项Prime>, 处理成功", depth + 1);
                return E;
            } else if (presentInput.type == "连接运算符" || presentInput.type == "#" || presentInput.type == "分隔符分号" || presentInput.type == "逻辑运算符" || presentInput.type == "右括号" ||
                presentInput.type == "关键字else" || presentInput.type == "关键字while") {
                print("【语】选择 <项Prime>  → 空串", depth);
                print("【done】<项Prime>  → 空串, 处理成功", depth + 1);
                return E0;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateExpressionItemPrime]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return null;
            }
        }
        private identifier translateExpressionFactor(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            identifier E0;
            if (presentInput.type == "标识符") {
                print("【语】选择 <因子> → <标识符>", depth);

                String identifierName = presentInput.value;
                if (!match("标识符", depth + 1)) {
                    output("语法错误：缺少标识符");
                    return null;
                }

                if (identable.getTypeByName(identifierName) == "") {
                    output("语义错误：标识符" + identifierName + "未定义");
                    return null;
                }

                // An empty value counts as uninitialised, so a variable whose assigned value is
                // the empty string cannot be read afterwards either.
                if (identable.getValueByName(identifierName) == "") {
                    output("语义错误：标识符" + identifierName + "缺少初始值");
                    return null;
                }
                print("【翻】获取表达式中标识符值", depth + 1);
                // Variables appear in quadruples under their own name; no temporary is created for
                // them.
                E0 = new identifier(identifierName);
                E0.type = identable.getTypeByName(identifierName);
                E0.value = identable.getValueByName(identifierName);

                print("【done】  <因子> → <标识符>, 处理成功", depth + 1);
                return E0;
            } else if (presentInput.type == "字符串") {
                print("【语】选择 <因子>  → <字符串>", depth);

                String presentValue = presentInput.value;
                if (!match("字符串", depth + 1)) {
                    output("语法错误：缺少字符串");
                    return null;
                }

                print("【翻】创建字符串的临时变量", depth + 1);
                // The literal becomes an identifier named by its own text, so quadruples show the
                // bare literal as the operand.
                E0 = new identifier(presentValue);
                E0.type = "string";
                E0.value = presentValue;

                print("【done】 <因子>  → <字符串>, 处理成功", depth + 1);
                return E0;
            } else if (presentInput.type == "左括号") {
                print("【语】选择 <因子>  →(<表达式>)", depth);
                if (!match("左括号", depth + 1)) {
                    output("语法错误：缺少左括号");
                    return null;
                }

                print("【DEBUG】开始处理<项> → <因子>  →(【<表达式>】", depth + 1);
                identifier E = translateExpression(depth + 1);
                if (E == null) {
                    output("语义错误：表达式计算错误");
                    return null;
                }
                
                if (!match("右括号", depth + 1)) {
                    output("语法错误：缺少右括号");
                    return null;
                }
                print("【done】<因子>  →(<表达式>), 处理成功", depth + 1);
                // Parentheses emit nothing; the inner result is passed through unchanged.
                return E;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateExpressionFactor]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return null;
            }
        }
        private bool translateIfStatement(int depth) {
            int TrueExit = 0;
            int FalseExit = 0;
            int ExitExit = 0;

            print("【语】<条件语句> → if （<条件>） <嵌套语句> else <嵌套语句>", depth);

            print("【DEBUG】开始处理<条件语句> → 【if （】<条件>） <嵌套语句> else <嵌套语句>", depth + 1);
            if (!match("关键字if", depth + 1)) {
                output("语法错误：缺少关键字if");
                return false;
            }
            if (!match("左括号", depth + 1)) {
                output("语法错误：缺少左括号");
                return false;
            }

            print("【DEBUG】开始处理<条件语句> → if （【<条件>】） <嵌套语句> else <嵌套语句>", depth + 1);
            identifier E = translateLogicExpression(depth + 1);
            if (E == null) {
                output("语义错误：<条件>翻译出错");
                return false;
            }
            // The jnz is about to go at index NXQ and the false-exit jump at NXQ + 1, so the
            // then-branch starts at NXQ + 2. For example, with NXQ = 4 the jnz lands at 4 with
            // target 6, and the false jump lands at 5.
            TrueExit = 2 + middlecodetable.NXQ;
            middlecodetable.add("jnz", E.name, "null", TrueExit.ToString());
            print("【翻】产生if语句真出口跳转四元式", depth + 1);
            // This jump's target reads 0 until it is backpatched once the then-branch has been
            // emitted.
            middlecodetable.add("j", "null", "null", "0");
            print("【翻】产生if语句假出口跳转四元式", depth + 1);
            // Index of the false-exit jump just added. It is kept so the jump can be backpatched.
            FalseExit = middlecodetable.getLastItemIndex();

            print("【DEBUG】开始处理<条件语句> → if （<条件>【）】 <嵌套语句> else <嵌套语句>", depth + 1);
            if (!match("右括号", depth + 1)) {
                output("语法错误：缺少右括号");
                return false;
            }

            print("【DEBUG】开始处理<条件语句> → if （<条件>）【 <嵌套语句>】 else <嵌套语句>", depth + 1);
            if (!translateNestedStatement(depth + 1)) {
                output("语义错误：<嵌套语句>翻译出错");
                return false;
            }
            // The false exit must skip the then-branch and also the exit jump added on the next
            // line, hence NXQ + 1. This runs before that jump is added; patching after it would
            // need plain NXQ. Continuing the example: if the then-branch fills 6 and 7, NXQ is 8,
            // the exit jump lands at 8 and the else-branch starts at 9.
            middlecodetable.updateResultbyIndex(FalseExit, (middlecodetable.NXQ + 1).ToString());
            print("【翻】回填if语句假出口地址", depth + 1);
            middlecodetable.add("j", "null", "null", "0");
            print("【翻】产生if语句出口跳转四元式", depth + 1);
            ExitExit = middlecodetable.getLastItemIndex();

            print("【DEBUG】开始处理<条件语句> → if （<条件>） <嵌套语句> 【else】 <嵌套语句>", depth + 1);
            if (!match("关键字else", depth + 1)) {
                output("语法错误：缺少关键字else");
                return false;
            }

            print("【DEBUG】开始处理<条件语句> → if （<条件>） <嵌套语句> else 【<嵌套语句>】", depth + 1);
            if (!translateNestedStatement(depth + 1)) {
                output("语义错误：<嵌套语句>翻译出错");
                return false;
            }
            // After the else-branch, NXQ is the first quadruple after the whole if statement,
            // which is where the exit jump must go.
            middlecodetable.updateResultbyIndex(ExitExit, middlecodetable.NXQ.ToString());
            print("【翻】回填if语句出口地址", depth + 1);

            print("【done】<条件语句> → if （<条件>） <嵌套语句> else <嵌套语句>, 处理成功", depth + 1);
            return true;
        }
        /// <summary>
        /// Emits one relational quadruple into a new bool temporary and also evaluates it. == and
        /// &lt;&gt; compare the string values, while &lt;, &gt;, &lt;= and &gt;= compare lengths
        /// only. For example, "ab" &lt; "abc" is true and "ab" &lt;= "cd" is true.
        /// </summary>
        private identifier translateLogicExpression(int depth) {
            print("【语】<条件> → <表达式><关系运算符><表达式>", depth);

            print("【DEBUG】开始处理<条件> → 【<表达式>】<关系运算符><表达式>", depth + 1);
            identifier E0 = translateExpression(depth + 1);
            if (E0 == null) {
                output("语义错误：<表达式>计算错误");
                return null;
            }

            print("【DEBUG】开始处理<条件> → <表达式>【<关系运算符>】<表达式>", depth + 1);
            // The operator text is read before match consumes it.
            String op = presentInput.value;
            if (!match("逻辑运算符", depth + 1)) {
                output("语法错误：缺少逻辑运算符");
                return null;
            }

            print("【DEBUG】开始处理<条件> → <表达式><关系运算符>【<表达式>】", depth + 1);
            identifier E1 = translateExpression(depth + 1);
            if (E1 == null) {
                output("语义错误：<表达式>计算错误");
                return null;
            }

            identifier E = tempvartable.createTempVar();
            E.type = "bool";
            if (op == "==") {
                middlecodetable.add("==", E0.name, E1.name, E.name);
                print("【翻】产生等于运算四元式", depth + 1);
                if (E0.value == E1.value)
                    E.value = "true";
                else
                    E.value = "false";
                print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
                return E;
            } else if (op == "<>") {
                // The source operator "<>" is written as "!=" in the quadruple.
                middlecodetable.add("!=", E0.name, E1.name, E.name);
                print("【翻】产生不等于运算四元式", depth + 1);
                if (E0.value != E1.value)
                    E.value = "true";
                else
                    E.value = "false"; 
                print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
                return E;
            } else if (op == "<") {
                middlecodetable.add("<", E0.name, E1.name, E.name);
                print("【翻】产生小于运算四元式", depth + 1);
                if (E0.value.Length < E1.value.Length)
                    E.value = "true";
                else
                    E.value = "false";
                print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
                return E;
            } else if (op == ">") {
                middlecodetable.add(">", E0.name, E1.name, E.name);
                print("【翻】产生大于运算四元式", depth + 1);
                if (E0.value.Length > E1.value.Length)
                    E.value = "true";
                else
                    E.value = "false";
                print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
                return E;
            } else if (op == "<=") {
                middlecodetable.add("<=", E0.name, E1.name, E.name);
                print("【翻】产生小于等于运算四元式", depth + 1);
                if (!(E0.value.Length > E1.value.Length))
                    E.value = "true";
                else
                    E.value = "false";
                print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
                return E;
            } else if (op == ">=") {
                middlecodetable.add(">=", E0.name, E1.name, E.name);
                print("【翻】产生大于等于运算四元式", depth + 1);
                if (!(E0.value.Length < E1.value.Length))
                    E.value = "true";
                else
                    E.value = "false";
                print("【done】<条件> → <表达式><关系运算符><表达式>, 处理成功", depth + 1);
                return E;
            }
            print("【语】error：无法识别的逻辑运算符", depth + 1);
            output("语法错误：无法识别的逻辑运算符");
            return null;
        }
        private bool translateNestedStatement(int depth) {
            print("【DEBUG】发现多条产生式", depth);
            if (presentInput.type == "标识符" || presentInput.type == "关键字if" || presentInput.type == "关键字do") {
                print("【语】选择 <嵌套语句> → <语句>", depth);

                print("【DEBUG】开始处理<嵌套语句> → 【<语句>】", depth + 1);
                if (!translateStatement(depth + 1)) {
                    output("语义错误：嵌套语句中<语句>翻译出错");
                    return false;
                }

                print("【done】 <嵌套语句> → <语句>, 处理成功", depth + 1);
                return true;
            } else if (presentInput.type == "关键字start") {

                print("【语】选择 <嵌套语句> → <复合语句>", depth);
                print("【DEBUG】开始处理 <嵌套语句> → 【<复合语句>】", depth + 1);
                if (!translateCompoundStatement(depth + 1)) {
                    output("语义错误：<复合语句>翻译出错");
                    return false;
                }
                print("【done】 <嵌套语句> → <复合语句>, 处理成功", depth + 1);
                return true;
            } else {
                print("【语】error: 无法选择产生式", depth);
                output("[translateNestedStatement]");
                output("[" + input_pointer + "前]: 无法根据 (" + presentInput.type + "," + presentInput.value + ") 选择产生式");
                return false;
            }
        }
        private bool translateCompoundStatement(int depth) {
            print("【语】<复合语句> → start <语句部分> end", depth);

            print("【DEBUG】开始处理 <复合语句> → 【start 】<语句部分> end", depth + 1);
            if (!match("关键字start", depth + 1)) {
                output("语法错误：缺少start");
                return false;
            }

            print("【DEBUG】开始处理 <复合语句> → start 【<语句部分>】 end", depth + 1);
            if (!translateStatementSection(depth + 1)) {
                output("语义错误：复合语句中<语句部分>翻译出错");
                return false;
            }

            print("【DEBUG】开始处理 <复合语句> → start <语句部分>【 end】", depth + 1);
            if (!match("关键字end", depth + 1)) {
                output("语法错误：缺少end");
                return false;
            }

            print("【done】<复合语句> → start <语句部分> end, 处理成功", depth + 1);
            return true;
        }
        private bool translateWhileStatement(int depth) {
            print("【语】<循环语句> →  do <嵌套语句>while （<条件>）", depth);

            // Captured before the body is translated, so the loop's jnz can jump back to the
            // body's first quadruple. For example, with NXQ = 2 here, a body filling 2 to 4 and a
            // condition at 5, the jnz at 6 targets 2.
            int XQ = middlecodetable.NXQ;
            print("【DEBUG】开始处理 <循环语句> →  【do】 <嵌套语句>while （<条件>）", depth + 1);
            if (!match("关键字do", depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do 【<嵌套语句>】while （<条件>）", depth + 1);
            if (!translateNestedStatement(depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do <嵌套语句>【while （】<条件>）", depth + 1);
            if (!match("关键字while", depth + 1))
                return false;
            if (!match("左括号", depth + 1))
                return false;

            print("【DEBUG】开始处理 <循环语句> →  do <嵌套语句>while【 （【<条件>）】", depth + 1);
            identifier E = translateLogicExpression(depth + 1);
            if (E == null) {
                output("语义错误：<条件>翻译出错");
                return false;
            }
            print("【翻】产生while语句跳转四元式", depth + 1);
            // Only a true condition jumps back. A false one falls through to the next quadruple,
            // so no exit jump or backpatch is needed.
            middlecodetable.add("jnz", E.name, "null", XQ.ToString());

            print("【DEBUG】开始处理 <循环语句> →  do <嵌套语句>while （<条件>【）】", depth + 1);
            if (!match("右括号", depth + 1))
                return false;

            print("【done】<循环语句> →  do <嵌套语句>while （<条件>）, 处理成功", depth + 1);
            return true;
        }


        /// <summary>
        /// Owner drawing lets listBox1_SetColor colour each trace line.
        /// </summary>
        public Compiler() {
            InitializeComponent();
            identable = new identifierTable();
            constable = new constTable();
            tempvartable = new tempVarTable();
            middlecodetable = new fourTupleTable();
            listBox1.DrawMode = DrawMode.OwnerDrawFixed;
            listBox1.DrawItem +=new DrawItemEventHandler(listBox1_SetColor);
        }

        /// <summary>
        /// The colour is chosen by substring, checked in order, so a line containing "error" is red
        /// even if it also contains "done".
        /// </summary>
        private void listBox1_SetColor(object sender, DrawItemEventArgs e) {
            // Any exception while drawing is discarded, leaving that item with only its
            // background.
            try {
                e.DrawBackground();
                System.Drawing.Brush brush;
                string str = ((ListBox)sender).Items[e.Index].ToString();
                if (str.Contains("error")) {
                    brush = System.Drawing.Brushes.Red;

                } else if (str.Contains("done")) {
                    brush = System.Drawing.Brushes.LimeGreen;
                } else if (str.Contains("DEBUG")) {
                    brush = System.Drawing.Brushes.Turquoise;
                } else {
                    brush = System.Drawing.Brushes.Black;
                }
                e.Graphics.DrawString(str, e.Font, brush, e.Bounds, System.Drawing.StringFormat.GenericDefault);
                e.DrawFocusRectangle();//焦点框
            } catch { }
        }

        /// <summary>
        /// Lexing only. The tables are fields shared across runs, so they are cleared first;
        /// otherwise entries from an earlier run would remain.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            /*
             * 词法分析按钮
             */
            listBox1.Items.Clear();
            listBox2.Items.Clear();
            identable.clear();
            constable.clear();
            if (textBox1.Text == "") {
                listBox1.Items.Add("no input");
            } else {
                // prepare input
                input_program = textBox1.Text + "#";
                input_pointer = 0;
                // read first word
                presentInput = nextInput(true);
                // nextInput(true) writes each state transition to listBox2 before returning.
                print("【词】(" + presentInput.type + ", " + presentInput.value + ")");
                // Once '#' is reached, nextInput keeps returning ("#", "#"), and that value ends
                // the loop.
                while (true) {
                    //print next
                    twoTuple str = nextInput(true);
                    print("【词】(" + str.type + ", " + str.value + ")", 0);
                    if (str.value == "error" || str.value == "#") {
                        break;
                    }

                }
                // Only names and literals collected during scanning appear here; types and values
                // stay empty.
                output("identifier table: " + identable.dump());
                output("const table: " + constable.dump());
            }
        }

        /// <summary>
        /// Syntax check only. No types, values or quadruples are produced, so identifiers show
        /// empty type and value.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            /*
             * 语法分析按钮
             */
            listBox1.Items.Clear();
            listBox2.Items.Clear();
            identable.clear();
            constable.clear();
            if (textBox1.Text == "") {
                listBox1.Items.Add("no input");
            } else {
                // prepare input
                input_program = textBox1.Text + "#";
                input_pointer = 0;
                // read first word
                presentInput = nextInput();
                print("【词】识别第一个单词(" + presentInput.type + ", " + presentInput.value + ")", 0);
                if (parseProgram(0)) {
                    print("语法分析结束", 0);
                } else {
                    print("语法分析出错，强制结束", 0);
                }
                output("identifier table: " + identable.dump());
                output("const table: " + constable.dump());


            }
        }

        /// <summary>
        /// Full translation. The temporary and quadruple tables are also cleared, so temporaries
        /// restart at T1 and quadruple indices at 0.
        /// </summary>
        private void button3_Click(object sender, EventArgs e) {
            /*
             * 语义分析按钮
             */
            listBox1.Items.Clear();
            listBox2.Items.Clear();
            identable.clear();
            constable.clear();
            tempvartable.clear();
            middlecodetable.clear();
            if (textBox1.Text == "") {
                listBox1.Items.Add("no input");
            } else {
                // prepare input
                input_program = textBox1.Text + "#";
                input_pointer = 0;
                // read first word
                presentInput = nextInput();
                print("【词】识别第一个单词(" + presentInput.type + ", " + presentInput.value + ")", 0);
                if (translateProgram(0)) {
                    print("语法分析结束", 0);
                } else {
                    print("语法分析出错，强制结束", 0);
                    output("语义分析强制结束，已生成中间代码：");
                }

                // Quadruples are dumped even after a failure, showing whatever was emitted before
                // the error.
                middlecodetable.dump(listBox2);
                print("identifier table: " + identable.dump(), 0);
                print("const table: " + constable.dump(), 0);
                print("tempvar table: " + tempvartable.dump(), 0);
                middlecodetable.dump(listBox1);

            }
        }
        /// <summary>
        /// name is what appears in quadruples: a variable name, a temporary such as T1, or a
        /// literal's text. An empty type or value means it has not been set.
        /// </summary>
        private class identifier {
            public String name { get; set; }
            public String type { get; set; }
            public String value { get; set; }
            public identifier(String name) {
                this.name = name;
                this.type = "";
                this.value = "";
            }
            /// <summary>
            /// Returns -1 when the value is empty or not a valid Int32; in the second case a
            /// message box is shown first.
            /// </summary>
            public int getValueAsInt32() {
                if (value != "") {
                    try {
                        return Convert.ToInt32(value);
                    } catch (Exception) {
                        MessageBox.Show("Error:" + name + ", " + type + ", " + value);
                    }
                }
                return -1; // error    
            }
        }
        /// <summary>
        /// Names are unique, since addidentifier returns false for a name already present and adds
        /// nothing.
        /// </summary>
        private class identifierTable {
            List<identifier> table;
            public identifierTable() {
                table = new List<identifier>();
            }
            public bool existIdentifier(String name) {
                foreach (var item in table) {
                    if (item.name == name) {
                        return true;
                    }
                }
                return false;
            }
            public bool addidentifier(String str) {
                if (existIdentifier(str)) {
                    return false;
                } else {
                    table.Add(new identifier(str));
                    return true;
                }

            }
            private int getIdentifierIndexByName(String name) {
                for (int i = 0; i < table.Count; i++) {
                    if (table[i].name == name) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Returns "name not exist" for an unknown name, which differs from the empty value of
            /// a known but unassigned one.
            /// </summary>
            public String getValueByName(String name) {
                int index = getIdentifierIndexByName(name);
                if (index == -1) return "name not exist";
                return table[index].value;
            }
            public int getValueByNameAsInt(String name) {
                int index = getIdentifierIndexByName(name);
                if (index == -1) return -1;
                return table[index].getValueAsInt32();
            }
            public bool updateValueByName(String name, String value) {
                int index = getIdentifierIndexByName(name);
                if (index == -1) return false;
                table[index].value = value;
                return true;
            }
            /// <summary>
            /// Follows the same convention as getValueByName for unknown names.
            /// </summary>
            public String getTypeByName(String name) {
                int index = getIdentifierIndexByName(name);
                if (index == -1) return "name not exist";
                return table[index].type;
            }
            /// <summary>
            /// A type can be set only once; returns false if the name is unknown or already typed.
            /// </summary>
            public bool inputTypeByName(String name, String type) {
                int index = getIdentifierIndexByName(name);
                if (index == -1) return false;
                if (table[index].type != "") return false;
                table[index].type = type;
                return true;
            }
            /// <summary>
            /// Unset fields print as {type} and {value}, so a declared but unassigned a dumps as
            /// "a, string, {value}; ".
            /// </summary>
            public String dump() {
                String str = "";
                foreach (var item in table) {
                    str += item.name;
                    if (item.type == "")
                        str += ", {type} ";
                    else str += ", " + item.type;
                    if (item.value == "")
                        str += ", {value}; ";
                    else str += ", " + item.value + "; ";
                }
                return str;
            }
            public void clear() {
                table.Clear();
            }
        }
        private class tempVarTable {
            List<String> table;
            public tempVarTable() {
                table = new List<String>();
            }
            /// <summary>
            /// Names are T followed by count + 1, so they run T1, T2 and so on, and restart after
            /// clear.
            /// </summary>
            public identifier createTempVar() {
                int index = table.Count + 1;

                String str = "T" + index.ToString();
                table.Add(str);
                return new identifier(str);
            }
            public String dump() {
                String str = "";
                foreach (var item in table) {
                    str += item + " ;";
                }
                return str;
            }
            public void clear() {
                table.Clear();
            }

        }
        /// <summary>
        /// Holds each distinct literal once, in order of first appearance.
        /// </summary>
        private class constTable {
            List<String> table;
            public constTable() {
                table = new List<String>();
            }
            public void clear() {
                table.Clear();
            }
            public bool existConst(String value) {
                return table.Contains(value);
            }
            public void add(String value) {
                if (!existConst(value))
                    table.Add(value);
            }
            public String dump() {
                String str = "";
                foreach (var item in table) {
                    str += item + " ;";
                }
                return str;
            }
        }
        private class twoTuple {
            public String type { get; set; }
            public String value { get; set; }
            public twoTuple(String type, String value) {
                this.type = type;
                this.value = value;
            }
        }
        /// <summary>
        /// Quadruple (operation, operand1, operand2, result). For jumps, result holds the target
        /// index as text.
        /// </summary>
        private class fourTuple {
            public String operation { get; set; }
            public String operand1 { get; set; }
            public String operand2 { get; set; }
            public String result { get; set; }
            public fourTuple(String operation, String operand1, String operand2, String result) {
                this.operation = operation;
                this.operand1 = operand1;
                this.operand2 = operand2;
                this.result = result;
            }
            public override String ToString() {
                return "( " + operation + " , " + operand1 + " , " + operand2 + " , " + result + " )";
            }
        }
        private class fourTupleTable {
            List<fourTuple> table;
            /// <summary>
            /// The index the next added quadruple will receive, equal to the current count.
            /// </summary>
            public int NXQ {
                get {
                    return table.Count;
                }
            }
            public fourTupleTable() {
                table = new List<fourTuple>();
            }
            public bool add(String operation, String operand1, String operand2, String result) {
                table.Add(new fourTuple(operation, operand1, operand2, result));
                return true;
            }
            /// <summary>
            /// Out-of-range indices change nothing and return false.
            /// </summary>
            public bool updateResultbyIndex(int index, String result) {
                if (index < 0 || index >= table.Count) {
                    return false;
                }
                table[index].result = result;
                return true;
            }
            public String getResultbyIndex(int index) {
                return table[index].result;
            }
            /// <summary>
            /// Returns -1 when the table is empty.
            /// </summary>
            public int getLastItemIndex() {
                return table.Count - 1;
            }
            public void clear() {
                table.Clear();
            }
            /// <summary>
            /// Each entry is prefixed with its index, the same numbering that jump targets use.
            /// </summary>
            public void dump(ListBox lb) {
                for (int i = 0; i < table.Count; i++) {
                    lb.Items.Add("(" + i.ToString() + ") " + table[i].ToString());
                }
            }

        }
    }
}
