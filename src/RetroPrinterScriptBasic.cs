/*
 * Types one message at a time into a UI Text, letter by letter, with a blinking cursor, and lets
 * the player step between messages with the mouse wheel. Start reads the scene name and the saved
 * language and fills FullText for that scene through plot. Init then points output at
 * ObjectToUpdate's Text and starts the cursor blink, and Run types the message at index num. Run
 * clears the buffer and starts UpdateText, which picks FullText[num] or the line set by emotion
 * and hands it to UpdateLine. UpdateLine appends characters to mainText and, when done, clears the
 * shared running flag and raises read or readAll. Update rebuilds the shown text from mainText and
 * the cursor every frame, so the coroutines only change fields and never write to the Text
 * themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class RetroPrinterScriptBasic : MonoBehaviour
{
	private AudioSource Audio;
	/// <summary>
	/// Cursor glyph shown after the typed text. ChangeCursor swaps it with AlternateCursorCharacter
	/// every half second, and DisableAlternateCursor leaves this one in place.
	/// </summary>
	public string CursorCharacter = " █";
	/// <summary>
	/// Second cursor glyph, shown only while the blink loop runs.
	/// </summary>
	public string AlternateCursorCharacter = " _";
	/// <summary>
	/// Seconds waited after each character in UpdateLine. plot and emotion overwrite it for the
	/// languages they handle (0.05 for sc and tc, 0.02 for en), so an inspector value only survives
	/// for other language codes.
	/// </summary>
	public float LetterInterval = .05f;
	/// <summary>
	/// Extra pause in seconds after a whole line, before running is cleared and the read flags are
	/// set.
	/// </summary>
	public float EndLineWait = .0f;
	/// <summary>
	/// Count of messages the wheel can reach: num stays within 0..MaxMessage-1, and finishing index
	/// MaxMessage-1 sets read. AddMessage raises it to unlock more lines.
	/// </summary>
	public int MaxMessage=10;
	/// <summary>
	/// Total message count for the scene; finishing index MaxMessageAll-1 sets readAll. With the
	/// defaults 10 and 12, the wheel alone reaches only index 9, so readAll needs AddMessage(2)
	/// first, which opens indices 10 and 11.
	/// </summary>
	public int MaxMessageAll=12;
	/// <summary>
	/// Scene name captured in Start; plot compares it against the level names to choose the message
	/// set.
	/// </summary>
	private string level;

	/// <summary>
	/// Cursor string that UpdateProperty appends, toggled by ChangeCursor and reset by
	/// DisableAlternateCursor.
	/// </summary>
	private string textCursor;
	/// <summary>
	/// Characters typed so far for the current message. Clear empties it on every Run, so only one
	/// message is on screen at a time.
	/// </summary>
	private string mainText = string.Empty;
	/// <summary>
	/// Text placed between the typed characters and the cursor in UpdateProperty.
	/// </summary>
	private string closingTags = string.Empty;

	/// <summary>
	/// Static, so every instance shares it; plot replaces the default with the saved choice, and
	/// emotion branches on it too.
	/// </summary>
	public static string language = "sc";
	/// <summary>
	/// Message lines indexed by num. plot writes into existing slots by index, so the list must
	/// already hold enough entries (12 for level00) or the List indexer throws; slots a scene does
	/// not set keep their inspector text.
	/// </summary>
	public List<string> FullText;
	/// <summary>
	/// Line chosen by emotion, typed instead of FullText[num] while emChanged is true.
	/// </summary>
	private string em;
	/// <summary>
	/// Set by emotion and cleared by UpdateLine once the line finishes; while it is set, the wheel
	/// handlers rerun without moving num.
	/// </summary>
	private bool emChanged=false;
	/// <summary>
	/// Static flag shared by all instances, true while a line is being typed. Run sets it,
	/// UpdateLine and Stop clear it, and the wheel handlers ignore input while it is true, so a
	/// line cannot be restarted halfway by scrolling.
	/// </summary>
	public static bool running = true;
	/// <summary>
	/// Snapshot of FullText taken each time UpdateText starts.
	/// </summary>
	private string[] str;
	/// <summary>
	/// Index of the message being shown. The wheel moves it by one, and AddMessage jumps it to the
	/// first newly unlocked message.
	/// </summary>
	private int num;
	/// <summary>
	/// The line being typed, so that AddMessage can stop it before the new message starts.
	/// </summary>
	private IEnumerator typing;
	/// <summary>
	/// The blink loop, so that DisableAlternateCursor can stop it and EnableAlternateCursor start it again.
	/// </summary>
	private IEnumerator blink;

	/// <summary>
	/// Text that UpdateProperty writes to and Update colors. Start first sets it to this object's
	/// Text, then Init switches it to ObjectToUpdate's.
	/// </summary>
	private Text textComponent;

	/// <summary>
	/// Static; becomes true once the message at MaxMessage-1 has been typed, and is reset by Start
	/// and AddMessage.
	/// </summary>
	public static bool read;
	/// <summary>
	/// Static; becomes true once the message at MaxMessageAll-1 has been typed, and is reset only
	/// by Start.
	/// </summary>
	public static bool readAll;
	/// <summary>
	/// Whether the cursor blinks; ChangeCursor's loop checks it once per half second.
	/// </summary>
	public bool alternateCursor = true;
	public bool runOnStart = true;

	/// <summary>
	/// Object whose Text receives the output. Init reads it, so it must be assigned before Start
	/// runs.
	/// </summary>
	public GameObject ObjectToUpdate;
	/// <summary>
	/// Inclusive index range of messages drawn in red. With both at the default 99999, only num
	/// 99999 would match, so messages stay green unless the range is set per scene.
	/// </summary>
	public int redNumMin=99999;
	public int redNumMax=99999;

	/// <summary>
	/// Order matters: level must be read before plot chooses texts, plot must fill FullText and set
	/// LetterInterval before Run types, and Init must set the cursor and the output Text before the
	/// first Update draws.
	/// </summary>
	void Start()
	{
			textComponent = gameObject.GetComponent<Text> ();
			// This colors the object's own Text; after Init, the red and green switching in Update
			// acts on ObjectToUpdate's Text instead.
			textComponent.color = Color.green;
			read = false;
			readAll = false;
			// Name of the loaded scene; for example "level03" makes plot write the two-line set.
			level = Application.loadedLevelName;
			plot();
			Init ();
			Run ();
	}

	/// <summary>
	/// Each frame it recolors the text while the device view is up, handles the wheel when no line
	/// is typing, then redraws.
	/// </summary>
	void Update()
	{
			// Red applies when num lies within redNumMin..redNumMax inclusive; for example, with
			// both set to 3, only the fourth message turns red. Both PDA flags must be true for
			// either color to be set; otherwise the current color stays.
			if(PDA.upOk && PDA.up && num>=redNumMin && num<=redNumMax){
					textComponent.color = Color.red;
			}else if(PDA.upOk && PDA.up ){
					textComponent.color = Color.green;
			}
			// Wheel up goes back one message. Both directions need PDA.up and no pause, and both
			// do nothing while running is true.
			if(Input.GetAxis ("Mouse ScrollWheel") > 0f && PDA.up && !GamePlayManager.gamePause)
			{
					if(num>0 && !running)
					{
							// With an emotion line pending, num stays put and Run types em
							// instead. UpdateLine then clears emChanged, so the next scroll moves
							// normally.
							if(!emChanged)
							num--;
							Run();
					}
			}else if(Input.GetAxis ("Mouse ScrollWheel") < 0f && PDA.up && !GamePlayManager.gamePause){
					// The upper bound is MaxMessage-1, not the list size, so entries beyond it
					// stay unreachable until AddMessage raises MaxMessage.
					if(num<MaxMessage-1 && !running)
					{
							if(!emChanged)
							num++;
							Run();
					}
			}
			// Redraw every frame, because the coroutines only change mainText and textCursor.
			UpdateProperty();
	}

	/// <summary>
	/// Unlocks n more messages and starts typing the first of them. Example: MaxMessage 10 and n 2
	/// give MaxMessage 12 and num 10, and read stays false until index 11 is typed.
	/// </summary>
	public void AddMessage(int n)
	{
			read=false;
			// typing holds the coroutine from the latest UpdateText call; stopping it keeps the
			// old line's characters from being appended after the new Run clears the buffer.
			StopCoroutine (typing);
			MaxMessage=MaxMessage+n;
			// Equals the old MaxMessage, which is the first newly unlocked index.
			num=MaxMessage-n;
			Run();
	}

	/// <summary>
	/// Fills FullText for the current scene and language, and sets the font size and
	/// LetterInterval. Each branch writes only the indices its scene uses, and a language or scene
	/// name that matches no branch leaves FullText and those settings as they were.
	/// </summary>
	void plot()
	{
		// Reads the saved language; when no key is stored, "sc" is used.
		language = PlayerPrefs.GetString ("language", "sc");
		if(language == "sc")
		{
			// Same size and letter speed as the "tc" branch; the "en" branch uses size 30 and 0.02
			// s per letter.
			gameObject.GetComponent<Text>().fontSize =35;
			LetterInterval = .05f;

       // level00 is the longest set, indices 0 to 11, which matches the MaxMessageAll default of
       // 12.
       if(level=="level00")
			 {
				 FullText[0]="您好，P3A07号死囚。欢迎使用本电子实验助理系统，你可以叫我DLAS。DLAS将会协助你进行实验。";
				 FullText[1]="在实验开始前，请务必认真阅读以下实验规定。";
				 FullText[2]="1：你必须配合我们完成此实验。";
				 FullText[3]="2：在实验过程中你可能会受到伤害，或者意外死亡。";
				 FullText[4]="3：完成本实验后，你将以新的身份重返社会。";
				 FullText[5]="4：重返社会后，你将受到终身监视。请对实验内容保密，否则你将受到终身监禁。";
				 FullText[6]="请务必遵守以上实验规定。";
				 FullText[7]="相关消息将会通过DLAS通知，请及时阅读。为了督促实验人员养成良好的实验习惯，无视消息通知将会启动DLAS内置的自爆系统。";
				 FullText[8]="为了便于进行实验，人机分离一米以上也会启动自爆系统。请随身携带DLAS。";
				 FullText[9]="实验人员引导结束。";
				 FullText[10]="你必须阅读完所有通知信息才能继续进行下一场实验。";
				 FullText[11]="实验开始,请进入下一间实验室。";
			 }

			 // level01 sets only index 0; every other slot keeps what the inspector gave it.
			 if(level=="level01")
			 {
				 FullText[0]="本场实验将会测试你的敏捷度。你猜对了，那是定时炸弹！还看什么看，快点进入下一间实验室。";
			 }

			 if(level=="level02")
			 {
				 FullText[0]="枪型时间干扰装置（简称时间枪）使用说明。";
				 FullText[1]="1：请按照本说明妥善使用时间枪。";
				 FullText[2]="2：故意损坏时间枪将被视为放弃实验。";
				 FullText[3]="3：请随身携带时间枪，直到实验结束。";
				 FullText[4]="请拿起时间枪，继续进行实验。";
				 FullText[5]="你知道吗？假装人工智能的语气说话真是门技术活。";
				 FullText[6]="真不知道当初为什么要选择在研究所工作，发工资也没地方花。好了，不闲聊了。";
				 FullText[7]="请进入下一间实验室。";
			 }

			 // level03 sets indices 0 and 1 only.
			 if(level=="level03")
			 {
				 FullText[0]="本场实验将会检验时间枪的时间停滞机制是否出现故障。恭喜你又猜对了，那还是定时炸弹！想活下去就请冷静地思考吧！";
				 FullText[1]="漂亮！时间枪和你的大脑都没有出现故障，请进入下一间实验室。";
			 }

			 // level04 fills indices 0 to 4. plot never changes MaxMessage or MaxMessageAll, so
			 // those must be set per scene to match the count written here.
			 if(level=="level04")
			 {
				 FullText[0]="本场实验将会检验时间枪的时间倒流机制是否出现故障。为了刺激你的思维，定时炸弹将在所有实验中出现。";
				 FullText[1]="实验室的所有地板都内置了缓冲器，最大安全坠落高度为100米。";
				 FullText[2]="人生苦短，请努力活下去吧。";
				 FullText[3]="时间枪检验结束，没有出现任何故障。";
				 FullText[4]="恭喜你完成了基础实验指导教程。请进入下一间实验室。";
			 }

			 if(level=="level05")
			 {
				 FullText[0]="基础实验指导结束。实验正式开始。为了实验内容的完整性，今后将会缩减实验提示。";
				 FullText[1]="你是本实验的最后一名预备人员，请尽量不要失败。";
				 FullText[2]="掉下去肯定活不了，不要心存侥幸。";
         FullText[3]="不错嘛，看来你已经学会了如何使用时间枪。";
				 FullText[4]="又到了闲聊时间，告诉你一个秘密。其实我是该研究所的实验员，如果你能完成实验，我们或许会成为同事。";
				 FullText[5]="如果人工智能足够发达，我就会失业了。这份工作其实挺有意思的。";
				 FullText[6]="我可不是在玩忽职守，只是想找个人聊天解闷。";
				 FullText[7]="好了，聊天时间结束。请进入下一间实验室。";
			 }

			 if(level=="level06")
			 {
				 FullText[0]="终于可以用正常语气说话了，不过我不能提示太多，你自己加油吧。";
				 FullText[1]="前面有惊喜等着你，前进吧。";
				 FullText[2]="这种机器人一靠近你就会自爆，怎么样，是不是很好的设计。";
				 FullText[3]="你已经死了很多次，对不对？";
				 FullText[4]="没错，你发现了真相。进行实验的并不是真正的你，那会是谁呢？";
				 FullText[5]="再说多余的话我就要被解雇了，这个敏感话题以后再说吧。";
				 FullText[6]="好了，请进入下一间实验室。";
			 }

			 if(level=="level07")
			 {
				 FullText[0]="放心，实验会越来越简单，你很快就能完成。";
				 FullText[1]="想必你已经发现了物体重叠的效应。";
				 FullText[2]="我们做了许多实验，发现如果物体由于特殊原因在同一空间内重叠，就会产生强大的排斥力。";
				 FullText[3]="解释起来也很容易，只是你听不懂，所以就不解释了。不过你要知道，这可是本研究所的重大发现之一。";
				 FullText[4]="顺便一提，我们把这个效应叫做重叠效应。";
				 FullText[5]="不错，看来你已经学会了重叠效应。";
				 FullText[6]="这可是本研究所的重大机密之一。";
				 FullText[7]="好了，请进入下一间实验室。";
			 }

			 if(level=="level08")
			 {
				 FullText[0]="你知道吗？终身学习非常重要,这也是实验人员必备的优秀品质。";
				 FullText[1]="你要知道，定时炸弹不仅仅只是用来炸死你的。";
				 FullText[2]="传送带也是重要的实验道具，尽管和方块一样老套。";
				 FullText[3]="我成功破译了DLAS的通讯加密，红色的消息只有你我能看到。";
				 FullText[4]="时间有限，我只能先告诉你，你被骗了！就算完成实验你也会死。";
				 FullText[5]="详细的事情以后再说明，总之你一定要听我的指挥，我会帮你逃出去。";
				 FullText[6]="我要切换回一般通讯了。";
				 FullText[7]="好了，请进入下一间实验室。";
			 }

			 if(level=="level09")
			 {
				 FullText[0]="没错，这个就是你期待已久的按钮，快去按一下试试。";
				 FullText[1]="对面的风扇使用飞机引擎驱动，可以毫不费力地把人吹走。";
				 FullText[2]="实际上时间枪也可以改变空气的状态，不过这个机能太不稳定了，所以没有投入实际使用。";
				 FullText[3]="实话告诉你吧，你只是研究所的小白鼠。这把时间枪十分不稳定，使用不当会导致使用者死亡。";
				 FullText[4]="所以才让你来测试。到目前为止已经有超过300名测试者死于实验。";
				 FullText[5]="我可以救你，你也可以救我，我虽然是监视你们的内部人员，但我也只是底层人员，没有任何自由。";
				 FullText[6]="我已经发现了逃出去的方法，如果你肯协助我，我们都可以逃出去。";
				 FullText[7]="下次再接着说。";
				 FullText[8]="好了，请进入下一间实验室。";
			 }

			 if(level=="level10")
			 {
				 FullText[0]="飞起来的感觉怎么样，是不是还没过瘾？";
				 FullText[1]="没关系，没过瘾继续飞。欢迎乘坐天堂直达航班。";
				 FullText[2]="你有没有想过，自己并非真实存在的人，只是一个傀儡。被无数人操纵，去做你已经做过无数遍的事。";
				 FullText[3]="你肯定不会喜欢这样的命运，但这就是你的宿命，你只是一段代码。";
				 FullText[4]="你虽然无力改变自己的命运，但你可以做出自己的选择。";
				 FullText[5]="我可以帮你得到解脱，让你脱离这痛苦的一切。";
				 FullText[6]="很快你就能自由了。";
				 FullText[7]="好了，请进入下一间实验室。";
			}

      if(level=="level11")
			{
				FullText[0]="虽然风扇很耗电，但为了再让你过把瘾，环保节约什么的一边去吧！";
				FullText[1]="你或许已经发现如果方块太多的话，实验室就会出现异常，甚至崩溃。";
				FullText[2]="实际上出口应该在天花板下面，但我做了些细微改动。";
				FullText[3]="我发现我还是有权限改变实验室结构的，或许我可以逐渐攻陷研究所的安保系统。";
				FullText[4]="然后我们就能逃走了。";
				FullText[5]="不过在那之前必须完成所有实验，因为你要帮我争取攻陷系统的时间。";
				FullText[6]="有你替我吸引安保系统注意力的话，我很快就能攻陷整个研究所了。";
				FullText[7]="好了，请进入下一间实验室。";
			}

			if(level=="level12")
			{
				FullText[0]="你有没有觉得实验室的空气不太好，或许应该加上更多的通风管道。";
				FullText[1]="不过那不关我的事，我只负责引导你完成实验。";
				FullText[2]="好消息！我已经成功找到了安保服务器所在的房间。";
				FullText[3]="不过服务器的加密很难破解，你得再等我一会。";
				FullText[4]="这些都交给我，你就认真进行实验吧。";
				FullText[5]="相信我的技术，我曾经是威震四方的黑客。";
				FullText[6]="后来一时糊涂选择了在这个荒郊野外的研究所工作。";
				FullText[7]="好了，请进入下一间实验室。";
			}

			if(level=="level13")
			{
				FullText[0]="这些风扇转速极高，削铁如泥。";
				FullText[1]="碎尸清理起来很麻烦，千万要注意安全。";
				FullText[2]="我已经用病毒感染了安保服务器，很快就能获得整个安保系统的权限了。";
				FullText[3]="然后我就能改变整个实验室的结构了。";
				FullText[4]="如果只有我一个人逃出去了，你肯定没有什么好下场。";
				FullText[5]="不过不用担心，到时候我一定会为你开辟一条逃生路线。";
				FullText[6]="再坚持一会，我们很快就能逃出去了。";
				FullText[7]="好了，请进入下一间实验室。";
			}

			if(level=="level14")
			{
				FullText[0]="定时炸弹的威力也不小。";
				FullText[1]="最大的优点是尸体不会像风扇产生的那么碎，非常便于处理。";
				FullText[2]="病毒已经开始起作用了，效果超乎我的想象。";
				FullText[3]="整个安保系统几乎都被病毒控制了。";
				FullText[4]="但现在病毒出了点小问题。";
				FullText[5]="但我很快就能修复好。";
				FullText[6]="相信我。";
				FullText[7]="好了，请进入下一间实验室。";
			}

			if(level=="level15")
			{
				FullText[0]="好久都没看到方块了。";
				FullText[1]="说时候我也有些怀念。";
				FullText[2]="千万不要进去！病毒已经失控了！";
				FullText[3]="天知道它把实验室改成了什么样！";
				FullText[4]="在我控制住病毒之前千万不要进入下一间实验室！";
				FullText[5]="再等我一会，再给我一点时间。";
				FullText[6]="在此之前千万不要进去，你明白了吗？";
				FullText[7]="千万不要进去！";
			}

			if(level=="level16")
			{
				FullText[0]="你怎么还是进去了，没看到我发的消息吗？";
				FullText[1]="那你就亲眼看看到底发生了什么吧。";
				FullText[2]="接下来实验还会继续，不过病毒已经破坏了实验室。";
				FullText[3]="实验室里会出现十分危险的bug，就是那些空心球。";
				FullText[4]="千万不要碰那些bug，不然你的电脑会崩溃。";
				FullText[5]="我可没疯，我知道真正操纵时间枪的是屏幕另一边的你。";
				FullText[6]="实验室的病毒会影响你的电脑，请千万小心。";
				FullText[7]="如果想清除病毒，你必须完成实验。";
				FullText[8]="出口已经打开了，刚快逃出去吧！";
			}

			if(level=="level17")
			{
				FullText[0]="实验室被病毒控制后变得很不稳定。";
				FullText[1]="因为病毒破坏了实验室的结构，现在实验室可能会变成任何形状。";
				FullText[2]="虽然我已经控制住了病毒，但无法消除病毒产生的bug。";
				FullText[3]="你千万要小心，不要碰到这些bug。";
				FullText[4]="我知道你是另一个世界的人，不过我这边的世界也是真实存在的。";
				FullText[5]="我也是这个世界里一个活生生的人。";
				FullText[6]="如果没有办法逃出去，那我还会被困在这里，你的电脑也摆脱不了这个病毒的影响。";
				FullText[7]="所以我们的目标是一致的，合作共赢。";
				FullText[8]="好了，请进入下一间实验室。";
			}

			if(level=="level18")
			{
				FullText[0]="病毒把实验室变得越来越复杂了。";
				FullText[1]="请不要迷路了。";
				FullText[2]="好消息，我已经基本控制住了病毒。";
				FullText[3]="实验室也会慢慢恢复正常。";
				FullText[4]="我现在正在努力构建通往实验室外的出口。";
				FullText[5]="你得再坚持一阵子，我们马上就能逃出去了。";
				FullText[6]="病毒失控是个小意外，我保证不会再出现这种问题了。";
				FullText[7]="不过bug我修补不了，会一直存在，你千万小心。";
				FullText[8]="好了，请进入下一间实验室。";
			}

			if(level=="level19")
			{
				FullText[0]="好消息，我找到了绝大部分bug。";
				FullText[1]="坏消息，它们都在这里。";
				FullText[2]="我已经能完全控制了整个实验室。";
				FullText[3]="完成下一项实验我们就能逃出去了。";
				FullText[4]="不过病毒还是无法完全消除。";
				FullText[5]="你还是要多加小心。";
				FullText[6]="只有完成所有实验，病毒才能被消除。";
				FullText[7]="你电脑的安危就掌握在你的手里了。";
				FullText[8]="好了，请开始最后的实验吧。";
			}

			if(level=="level20")
			{
				FullText[0]="再次看到天空的感觉如何？";
				FullText[1]="我们终于要自由了！";
				FullText[2]="恭喜你完成了所有实验！";
				FullText[3]="跨过这扇门，你就彻底自由了。";
				FullText[4]="病毒也不会再影响你的电脑了。";
				FullText[5]="走的时候，千万不要忘了带上我。";
				FullText[6]="其实我就是DLAS内置的人工智能。";
				FullText[7]="还有一件事……算了，不说了。";
				FullText[8]="再见，P3A07号死囚，你自由了。";
			}


		}else if(language == "tc")
		{
		  // Same scenes and indices as the "sc" branch; only the strings differ.
		  gameObject.GetComponent<Text>().fontSize = 35;
		  LetterInterval = .05f;

	     if(level=="level00")
			 {
				 FullText[0]="您好，P3A07號死囚。歡迎使用本電子實驗助理系統，你可以叫我DLAS。DLAS將會協助你進行實驗。";
				 FullText[1]="在實驗開始前，請務必認真閱讀以下實驗規定。";
				 FullText[2]="1：你必須配合我們完成此實驗。";
				 FullText[3]="2：在實驗過程中你可能會受到傷害，或者意外死亡。";
				 FullText[4]="3：完成本實驗後，你將以新的身份重返社會。";
				 FullText[5]="4：重返社會後，你將受到終身監視。請對實驗內容保密，否則你將受到終身監禁。";
				 FullText[6]="請務必遵守以上實驗規定。";
				 FullText[7]="相關消息將會通過DLAS通知，請及時閱讀。為了督促實驗人員養成良好的實驗習慣，無視消息通知將會啟動DLAS內置的自爆系統。";
				 FullText[8]="為了便於進行實驗，人機分離一米以上也會啟動自爆系統。請隨身攜帶DLAS。";
				 FullText[9]="實驗人員引導結束。";
				 FullText[10]="你必須閱讀完所有通知資訊才能繼續進行下一場實驗。";
				 FullText[11]="實驗開始,請進入下一間實驗室。";
			 }

			 if(level=="level01")
			 {
				 FullText[0]="本場實驗將會測試你的敏捷度。你猜對了，那是定時炸彈！還看什麼看，快點進入下一間實驗室。";
			 }

			 if(level=="level02")
			 {
				 FullText[0]="槍型時間干擾裝置（簡稱時間槍）使用說明。";
				 FullText[1]="1：請按照本說明妥善使用時間槍。";
				 FullText[2]="2：故意損壞時間槍將被視為放棄實驗。";
				 FullText[3]="3：請隨身攜帶時間槍，直到實驗結束。";
				 FullText[4]="請拿起時間槍，繼續進行實驗。";
				 FullText[5]="你知道嗎？假裝人工智慧的語氣說話真是門技術活。";
				 FullText[6]="真不知道當初為什麼要選擇在研究所工作，發工資也沒地方花。好了，不閒聊了。";
				 FullText[7]="請進入下一間實驗室。";
			 }

			 if(level=="level03")
			 {
				 FullText[0]="本場實驗將會檢驗時間槍的時間停滯機制是否出現故障。恭喜你又猜對了，那還是定時炸彈！想活下去就請冷靜地思考吧！";
				 FullText[1]="漂亮！時間槍和你的大腦都沒有出現故障，請進入下一間實驗室。";
			 }

			if(level=="level04")
 			 {
 				 FullText[0]="本場實驗將會檢驗時間槍的時間倒流機制是否出現故障。為了刺激你的思維，定時炸彈將在所有實驗中出現。";
 				 FullText[1]="實驗室的所有地板都內置了緩衝器，最大安全墜落高度為100米。";
 				 FullText[2]="人生苦短，請努力活下去吧。";
 				 FullText[3]="時間槍檢驗結束，沒有出現任何故障。";
 				 FullText[4]="恭喜你完成了基礎實驗指導教程。請進入下一間實驗室。";
 			 }

 			 if(level=="level05")
 			 {
 				 FullText[0]="基礎實驗指導結束。實驗正式開始。為了實驗內容的完整性，今後將會縮減實驗提示。";
 				 FullText[1]="你是本實驗的最後一名預備人員，請儘量不要失敗。";
 				 FullText[2]="掉下去肯定活不了，不要心存僥倖。";
 				 FullText[3]="不錯嘛，看來你已經學會了如何使用時間槍。";
 				 FullText[4]="又到了閒聊時間，告訴你一個秘密。其實我是該研究所的實驗員，如果你能完成實驗，我們或許會成為同事。";
 				 FullText[5]="如果人工智慧足夠發達，我就會失業了。這份工作其實挺有意思的。";
 				 FullText[6]="我可不是在怠忽職守，只是想找個人聊天解悶。";
 				 FullText[7]="好了，聊天時間結束。請進入下一間實驗室。";
 			 }

 			 if(level=="level06")
 			 {
 				 FullText[0]="終於可以用正常語氣說話了，不過我不能提示太多，你自己加油吧。";
 				 FullText[1]="前面有驚喜等著你，前進吧。";
 				 FullText[2]="這種機器人一靠近你就會自爆，怎麼樣，是不是很好的設計。";
 				 FullText[3]="你已經死了很多次，對不對？";
 				 FullText[4]="沒錯，你發現了真相。進行實驗的並不是真正的你，那會是誰呢？";
 				 FullText[5]="再說多餘的話我就要被解雇了，這個敏感話題以後再說吧。";
 				 FullText[6]="好了，請進入下一間實驗室。";
 			 }

 			 if(level=="level07")
 			 {
 				 FullText[0]="放心，實驗會越來越簡單，你很快就能完成。";
 				 FullText[1]="想必你已經發現了物體重疊的效應。";
 				 FullText[2]="我們做了許多實驗，發現如果物體由於特殊原因在同一空間內重疊，就會產生強大的排斥力。";
 				 FullText[3]="解釋起來也很容易，只是你聽不懂，所以就不解釋了。不過你要知道，這可是本研究所的重大發現之一。";
 				 FullText[4]="順便一提，我們把這個效應叫做重疊效應。";
 				 FullText[5]="不錯，看來你已經學會了重疊效應。";
 				 FullText[6]="這可是本研究所的重大機密之一。";
 				 FullText[7]="好了，請進入下一間實驗室。";
 			 }

 			 if(level=="level08")
 			 {
 				 FullText[0]="你知道嗎？終身學習非常重要,這也是實驗人員必備的優秀品質。";
 				 FullText[1]="你要知道，定時炸彈不僅僅只是用來炸死你的。";
 				 FullText[2]="傳送帶也是重要的實驗道具，儘管和方塊一樣老套。";
 				 FullText[3]="我成功破譯了DLAS的通訊加密，紅色的消息只有你我能看到。";
 				 FullText[4]="時間有限，我只能先告訴你，你被騙了！就算完成實驗你也會死。";
 				 FullText[5]="詳細的事情以後再說明，總之你一定要聽我的指揮，我會幫你逃出去。";
 				 FullText[6]="我要切換回一般通訊了。";
 				 FullText[7]="好了，請進入下一間實驗室。";
 			 }

 			 if(level=="level09")
 			 {
 				 FullText[0]="沒錯，這個就是你期待已久的按鈕，快去按一下試試。";
 				 FullText[1]="對面的風扇使用飛機引擎驅動，可以毫不費力地把人吹走。";
 				 FullText[2]="實際上時間槍也可以改變空氣的狀態，不過這個機能太不穩定了，所以沒有投入實際使用。";
 				 FullText[3]="實話告訴你吧，你只是研究所的小白鼠。這把時間槍十分不穩定，使用不當會導致使用者死亡。";
 				 FullText[4]="所以才讓你來測試。到目前為止已經有超過300名測試者死於實驗。";
 				 FullText[5]="我可以救你，你也可以救我，我雖然是監視你們的內部人員，但我也只是底層人員，沒有任何自由。";
 				 FullText[6]="我已經發現了逃出去的方法，如果你肯協助我，我們都可以逃出去。";
 				 FullText[7]="下次再接著說。";
 				 FullText[8]="好了，請進入下一間實驗室。";
 			 }

 			 if(level=="level10")
 			 {
 				 FullText[0]="飛起來的感覺怎麼樣，是不是還沒過癮？";
 				 FullText[1]="沒關係，沒過癮繼續飛。歡迎乘坐天堂直達航班。";
 				 FullText[2]="你有沒有想過，自己並非真實存在的人，只是一個傀儡。被無數人操縱，去做你已經做過無數遍的事。";
 				 FullText[3]="你肯定不會喜歡這樣的命運，但這就是你的宿命，你只是一段代碼。";
 				 FullText[4]="你雖然無力改變自己的命運，但你可以做出自己的選擇。";
 				 FullText[5]="我可以幫你得到解脫，讓你脫離這痛苦的一切。";
 				 FullText[6]="很快你就能自由了。";
 				 FullText[7]="好了，請進入下一間實驗室。";
 			}

		 if(level=="level11")
		 {
			 FullText[0]="雖然風扇很耗電，但為了再讓你過把癮，環保節約什麼的一邊去吧！";
			 FullText[1]="你或許已經發現如果方塊太多的話，實驗室就會出現異常，甚至崩潰。";
			 FullText[2]="實際上出口應該在天花板下面，但我做了些細微改動。";
			 FullText[3]="我發現我還是有許可權改變實驗室結構的，或許我可以逐漸攻陷研究所的安保系統。";
			 FullText[4]="然後我們就能逃走了。";
			 FullText[5]="不過在那之前必須完成所有實驗，因為你要幫我爭取攻陷系統的時間。";
			 FullText[6]="有你替我吸引安保系統注意力的話，我很快就能攻陷整個研究所了。";
			 FullText[7]="好了，請進入下一間實驗室。";
		 }

		 if(level=="level12")
		 {
			 FullText[0]="你有沒有覺得實驗室的空氣不太好，或許應該加上更多的通風管道。";
			 FullText[1]="不過那不關我的事，我只負責引導你完成實驗。";
			 FullText[2]="好消息！我已經成功找到了安保伺服器所在的房間。";
			 FullText[3]="不過伺服器的加密很難破解，你得再等我一會。";
			 FullText[4]="這些都交給我，你就認真進行實驗吧。";
			 FullText[5]="相信我的技術，我曾經是威震四方的駭客。";
			 FullText[6]="後來一時糊塗選擇了在這個荒郊野外的研究所工作。";
			 FullText[7]="好了，請進入下一間實驗室。";
		 }

		 if(level=="level13")
		 {
			 FullText[0]="這些風扇轉速極高，削鐵如泥。";
			 FullText[1]="碎屍清理起來很麻煩，千萬要注意安全。";
			 FullText[2]="我已經用病毒感染了安保伺服器，很快就能獲得整個安保系統的許可權了。";
			 FullText[3]="然後我就能改變整個實驗室的結構了。";
			 FullText[4]="如果只有我一個人逃出去了，你肯定沒有什麼好下場。";
			 FullText[5]="不過不用擔心，到時候我一定會為你開闢一條逃生路線。";
			 FullText[6]="再堅持一會，我們很快就能逃出去了。";
			 FullText[7]="好了，請進入下一間實驗室。";
		 }

		 if(level=="level14")
		 {
			 FullText[0]="定時炸彈的威力也不小。";
			 FullText[1]="最大的優點是屍體不會像風扇產生的那麼碎，非常便於處理。";
			 FullText[2]="病毒已經開始起作用了，效果超乎我的想像。";
			 FullText[3]="整個安保系統幾乎都被病毒控制了。";
			 FullText[4]="但現在病毒出了點小問題。";
			 FullText[5]="但我很快就能修復好。";
			 FullText[6]="相信我。";
			 FullText[7]="好了，請進入下一間實驗室。";
		 }

		 if(level=="level15")
		 {
			 FullText[0]="好久都沒看到方塊了。";
			 FullText[1]="說時候我也有些懷念。";
			 FullText[2]="千萬不要進去！病毒已經失控了！";
			 FullText[3]="天知道它把實驗室改成了什麼樣！";
			 FullText[4]="在我控制住病毒之前千萬不要進入下一間實驗室！";
			 FullText[5]="再等我一會，再給我一點時間。";
			 FullText[6]="在此之前千萬不要進去，你明白了嗎？";
			 FullText[7]="千萬不要進去！";
		 }

		 if(level=="level16")
		 {
			 FullText[0]="你怎麼還是進去了，沒看到我發的消息嗎？";
			 FullText[1]="那你就親眼看看到底發生了什麼吧。";
			 FullText[2]="接下來實驗還會繼續，不過病毒已經破壞了實驗室。";
			 FullText[3]="實驗室裡會出現十分危險的bug，就是那些空心球。";
			 FullText[4]="千萬不要碰那些bug，不然你的電腦會崩潰。";
			 FullText[5]="我可沒瘋，我知道真正操縱時間槍的是螢幕另一邊的你。";
			 FullText[6]="實驗室的病毒會影響你的電腦，請千萬小心。";
			 FullText[7]="如果想清除病毒，你必須完成實驗。";
			 FullText[8]="出口已經打開了，剛快逃出去吧！";
		 }

		 if(level=="level17")
		 {
			 FullText[0]="實驗室被病毒控制後變得很不穩定。";
			 FullText[1]="因為病毒破壞了實驗室的結構，現在實驗室可能會變成任何形狀。";
			 FullText[2]="雖然我已經控制住了病毒，但無法消除病毒產生的bug。";
			 FullText[3]="你千萬要小心，不要碰到這些bug。";
			 FullText[4]="我知道你是另一個世界的人，不過我這邊的世界也是真實存在的。";
			 FullText[5]="我也是這個世界裡一個活生生的人。";
			 FullText[6]="如果沒有辦法逃出去，那我還會被困在這裡，你的電腦也擺脫不了這個病毒的影響。";
			 FullText[7]="所以我們的目標是一致的，合作共贏。";
			 FullText[8]="好了，請進入下一間實驗室。";
		 }

		 if(level=="level18")
		 {
			 FullText[0]="病毒把實驗室變得越來越複雜了。";
			 FullText[1]="請不要迷路了。";
			 FullText[2]="好消息，我已經基本控制住了病毒。";
			 FullText[3]="實驗室也會慢慢恢復正常。";
			 FullText[4]="我現在正在努力構建通往實驗室外的出口。";
			 FullText[5]="你得再堅持一陣子，我們馬上就能逃出去了。";
			 FullText[6]="病毒失控是個小意外，我保證不會再出現這種問題了。";
			 FullText[7]="不過bug我修補不了，會一直存在，你千萬小心。";
			 FullText[8]="好了，請進入下一間實驗室。";
		 }

		 if(level=="level19")
		 {
			 FullText[0]="好消息，我找到了絕大部分bug。";
			 FullText[1]="壞消息，它們都在這裡。";
			 FullText[2]="我已經能完全控制了整個實驗室。";
			 FullText[3]="完成下一項實驗我們就能逃出去了。";
			 FullText[4]="不過病毒還是無法完全消除。";
			 FullText[5]="你還是要多加小心。";
			 FullText[6]="只有完成所有實驗，病毒才能被消除。";
			 FullText[7]="你電腦的安危就掌握在你的手裡了。";
			 FullText[8]="好了，請開始最後的實驗吧。";
		 }

		 if(level=="level20")
		 {
			 FullText[0]="再次看到天空的感覺如何？";
			 FullText[1]="我們終於要自由了！";
			 FullText[2]="恭喜你完成了所有實驗！";
			 FullText[3]="跨過這扇門，你就徹底自由了。";
			 FullText[4]="病毒也不會再影響你的電腦了。";
			 FullText[5]="走的時候，千萬不要忘了帶上我。";
			 FullText[6]="其實我就是DLAS內置的人工智慧。";
			 FullText[7]="還有一件事……算了，不說了。";
			 FullText[8]="再見，P3A07號死囚，你自由了。";
		 }


		}else if(language == "en")
		    {
				 // Smaller font and shorter letter interval than the other two branches.
				 gameObject.GetComponent<Text>().fontSize = 30;
			   LetterInterval = .02f;

		     // Same scene names and index layout as the "sc" and "tc" branches.
		     if(level=="level00")
				 {
					FullText[0]="Hello, condemned prisoner No.P3A07. We are providing you with a chance to escape death row. I am a digital laboratory assistant system. You can call me DLAS. DLAS will help you to carry out the experiments.";
					FullText[1]="You must read the following instructions carefully before proceeding to the experiments. ";
					FullText[2]="1: You must work with us to complete the experiments. ";
					FullText[3]="2: You might die or get injured during the experiments. ";
					FullText[4]="3: You may return to society with a new identity after you complete the experiments. ";
					FullText[5]="4: Once you’ve returned to society, your life will be carefully monitored. Please keep the contents of these experiments confidential. Otherwise, you will return to your death penalty. ";
					FullText[6]="You must obey all of the above rules. ";
					FullText[7]="DLAS will send important information to you. Please read all messages in time. In order to encourage experimenters to develop good habits, DLAS has been programed to self-destruct and explode if the messages are ignored. ";
					FullText[8]="In order to ensure the experiments will be carried out normally, please keep DLAS within 1 meter of your presence or it will self-destruct and explode. ";
					FullText[9]="This is the end of your experiment guide. ";
					FullText[10]="You may not start the next experiment unless you have read all the messages. ";
					FullText[11]="The experiment has started. Please enter the next lab. ";
				 }

				 if(level=="level01")
				 {
					 FullText[0]="This experiment will test your reflexes. That’s right, those boxes are time bombs! Please proceed to the next experiment! ";
				 }

				 if(level=="level02")
				 {
					 FullText[0]="Instructions to the gun type time disruptor (Time Gun) ";
					 FullText[1]="1: Please use the time gun properly as described in this user manual. ";
					 FullText[2]="2: Experimenters who cause deliberate damage to the time gun will be dismissed from the experiments and sent back to death row. ";
					 FullText[3]="3: Please carry the time gun with you at all times until the end of the experiments. ";
					 FullText[4]="Please pick up the time gun and continue the experiment. ";
					 FullText[5]="You know what? Speaking like Artificial Intelligence is actually kind of difficult. ";
					 FullText[6]="I don’t even know why I chose to work in a laboratory. I can’t even spend the money I make. Well, anyways, on with the experiment. ";
					 FullText[7]="Please enter the next lab. ";
				 }

				 if(level=="level03")
				 {
					 FullText[0]="This experiment will test the time stopping mechanism of the time gun. Good job, you passed! The ceiling is also a time bomb. ";
					 FullText[1]="Great! The time gun and your mind are all functioning normally. Please enter the next lab. ";
				 }

				if(level=="level04")
	 			 {
	 				 FullText[0]="This experiment will test the time rewinding mechanism of the time gun. In order to stimulate your mind, time bombs will exist in every experiment. ";
	 				 FullText[1]="The floor of lab includes built-in buffer with a max falling height of 100 meters. ";
	 				 FullText[2]="Life is short, try surviving until the end of the experiments. ";
	 				 FullText[3]="The test run for the time gun is finished, no complications were reported . ";
	 				 FullText[4]="Congratulations on completing the basic experimental training. Please enter the next lab. ";
	 			 }

	 			 if(level=="level05")
	 			 {
	 				 FullText[0]="After the basic training, the experiments have now officially begun . In order to ensure the integrity of the experiments, assistance will be reduced from now on. ";
	 				 FullText[1]="You are our last subject, please do your best to not fail ";
	 				 FullText[2]="You will fall to your death if you slip. Don’t take any chances. ";
	 				 FullText[3]="Very nice, it seems that you have learned how to use the time gun. ";
	 				 FullText[4]="It’s chatting time! I’ll tell you a secret. I’m actually also an experimenter in this laboratory. We may even become co-workers if you can finish the experiments.  ";
	 				 FullText[5]="Once the AI is sufficiently developed, then I will lose my job. Which is sad; this job is kind of interesting. ";
	 				 FullText[6]="I’m not neglecting my duty, I just wanted to chat with someone. ";
	 				 FullText[7]="Well , it’s time to continue the experiment. Please enter the next lab. ";
	 			 }

	 			 if(level=="level06")
	 			 {
	 				 FullText[0]="Finally I can speak with a normal tone. But I can’t give you too many hints. Just believe in yourself. ";
	 				 FullText[1]="There is a surprise waiting for you. Come on! ";
	 				 FullText[2]="This robot can activate the self-destruct mechanism when it’s near you. What do you think? Isn’t it a great design? ";
	 				 FullText[3]="You have been dead many times, haven’t you? ";
	 				 FullText[4]="That’s right, you know the truth. If you aren’t the actual experimenter, then who is? ";
	 				 FullText[5]="I will be fired if I keep talking. We’ll continue the sensitive topic later. ";
	 				 FullText[6]="Please enter the next lab. ";
	 			 }

	 			 if(level=="level07")
	 			 {
	 				FullText[0]="Don’t worry, the experiments only gets easier from here. You’ll be able to finish it in no time.";
	 				FullText[1]="You’ve probably already discovered the effect of overlapping objects. ";
	 				FullText[2]="After much researching, we found that a huge repulsion can be produced from the overlapping objects. ";
					FullText[3]="I can explain it but you wouldn’t understand so I won’t try. But you should know that this is one of the major discoveries from this experiment. ";
	 				FullText[4]="By the way, we call it the “overlapping effect.”";
	 				FullText[5]="Nice, it seems that you have learned how to use “overlapping effect.”";
	 				FullText[6]="This is one of major secrets of the laboratory. ";
	 				FullText[7]="Please enter the next lab. ";
	 			 }

	 			 if(level=="level08")
	 			 {
	 				 FullText[0]="Lifelong learning is very important, you know. It’s a necessary quality for us experimenters. ";
	 				 FullText[1]="You should also know that the time bombs aren’t just here to kill you";
	 				 FullText[2]="The conveyor belt may seem old fashioned but it’s still an important part of the instrument. ";
	 				 FullText[3]="I have successfully hacked the communication of DLAS. The red messages are only visible to you and me. ";
	 				 FullText[4]="Time is limited, I can only tell you that you were tricked. Even if you do complete the experiment, they’ll still kill you. ";
	 				 FullText[5]="I will talk about details later, in the meantime just follow my instructions. I can help you escape. ";
	 				 FullText[6]="I am switching back to encrypted communication. ";
	 				 FullText[7]="Please enter the next lab. ";
	 			 }

	 			 if(level=="level09")
	 			 {
	 				 FullText[0]="That’s right, this is your long-awaited button. Go and push it. ";
	 				 FullText[1]="The opposite fan is powered by jet engine. It could blow you away effortlessly. ";
	 				 FullText[2]="Actually, the time gun originally could change the time of air. But due to the instability of this function, it was removed. ";
	 				 FullText[3]="To be honest, you are our lab rat. The time gun itself is very instable and dangerous. The user could die if it malfunctions. ";
	 				 FullText[4]="That’s why we have people on death row test the time gun. So far more than 300 testers have died of these experiments. ";
	 				 FullText[5]="I could save you and you could save me. Although I monitor you, I am still at the bottom of the staff and have no freedom. ";
	 				 FullText[6]="I know a way to run away. If you help me, we can all escape from here. ";
	 				 FullText[7]="I will tell you more later.";
	 				 FullText[8]="Please enter the next lab. ";
	 			 }

	 			 if(level=="level10")
	 			 {
	 				 FullText[0]="How do you like flying? It’s satisfying, isn’t it? ";
	 				 FullText[1]="Don’t worry. You can continue flying. Thank you for choosing Paradise Airlines. ";
	 				 FullText[2]="Have you ever thought that you’re not actually a real person? You’re just a puppet, being controlled to do things you’ve done countless times before.";
	 				 FullText[3]="I’m sure you don’t like it, but that’s fate! You’re just a line in a piece of code. ";
	 				 FullText[4]="Although you can’t change your fate, you can make your own decisions. ";
	 				 FullText[5]="I could help you be free of this pain. ";
	 				 FullText[6]="You will have freedom soon. ";
	 				 FullText[7]="Please enter the next lab. ";
	 			}

	 		  if(level=="level11")
	 		  {
	 			  FullText[0]="Although the engines consumes a lot of electricity, let environmental protection go to hell for your pleasure. ";
	 				FullText[1]="Perhaps you’ve noticed that the lab is directly affected by boxes. When too many boxes appear, the room will malfunction or even collapse. ";
	 				FullText[2]="Actually, the exit should be under the ceiling, but I’ve made some small changes. ";
	 				FullText[3]="I find that I have the permission to change the structure of the lab. Perhaps I might be able to gradually crack the security system of laboratory. ";
	 				FullText[4]="Then we can escape. ";
	 				FullText[5]="Before that you must finish all the experiments, because you are buying time to allow me to hack the security system. ";
	 				FullText[6]="If you hold the attention of the security team, I will be able to take over the whole system. ";
	 				FullText[7]="Please enter the next lab. ";
	 		  }

	 		  if(level=="level12")
	 		  {
	 			  FullText[0]="The air in the lab is kind of stale, don’t you think? Maybe there should be more vents. ";
	 				FullText[1]="But that’s none of my business. I am just responsible for your guidance. ";
	 				FullText[2]="Good news! I successfully found the security server room. ";
	 				FullText[3]="However, I need more time to hack these servers. ";
	 				FullText[4]="Just leave it to me. You continue to carry out your experiments. ";
	 				FullText[5]="Believe in me. I was a famous hacker. ";
	 				FullText[6]="Working here was a stupid mistake. ";
	 				FullText[7]="Please enter the next lab. ";
	 		  }

	 		  if(level=="level13")
	 		  {
	 				FullText[0]="These fans have a very high rotation speed and are able to cut anything. ";
	 				FullText[1]="Please be careful. A dismembered body is very hard to clean up. ";
	 				FullText[2]="I infected the security server with virus. I will soon acquire the administrator privileges of the security system. ";
	 				FullText[3]="Then I will be able to control the structure of the whole laboratory. ";
	 				FullText[4]="If I escape alone, you definitely won’t come to a good end. ";
	 				FullText[5]="Don’t worry. I will find a way to get you out. ";
	 				FullText[6]="Just hold on a little bit longer. We will soon leave here. ";
	 				FullText[7]="Please enter the next lab. ";
	 		  }

	 		  if(level=="level14")
	 		  {
	 				FullText[0]="The impact of the time bomb is significant. ";
	 				FullText[1]="The biggest advantage is that the body will remain intact making for an easy clean up. ";
	 				FullText[2]="The virus is working now. The effect is better than I’d imagined. ";
	 				FullText[3]="The virus almost has complete control of the security server. ";
	 				FullText[4]="But there is a slight problem. ";
	 				FullText[5]="I will soon fix it. ";
	 				FullText[6]="Believe me. ";
	 				FullText[7]="Please enter the next lab. ";
	 		  }

	 		  if(level=="level15")
	 		  {
	 				FullText[0]="It’s been a while since we’ve seen these boxes. ";
	 				FullText[1]="I kind of miss those boxes. ";
	 				FullText[2]="DO NOT GO IN! The virus is out of control! ";
	 				FullText[3]="Heavens knows what the virus did to the laboratory! ";
	 				FullText[4]="Just hold on a little bit longer. ";
	 				FullText[5]="Please give me a moment to fix it. ";
	 				FullText[6]="You must not go in before I fix it. Do you understand?!";
	 				FullText[7]="DO NOT GO IN! ";
	 		  }

	 		  if(level=="level16")
	 		  {
	 				FullText[0]="Why did you still go in? Did you not see my message? ";
	 				FullText[1]="Then see for yourself what will happen. ";
	 				FullText[2]="The experiment will continue, but the virus has destroyed the laboratory. ";
	 				FullText[3]="Those hollow balls are bugs, they’re very dangerous. ";
	 				FullText[4]="DO NOT TOUCH THOSE BUGS! Your computer WILL crash. ";
	 				FullText[5]="Oh I’m not crazy, I’m talking to the real experimenter who is on the other side of the screen. That’s right, I’m talking to you. ";
	 				FullText[6]="This virus of laboratory will affect your computer. Please be careful. ";
	 				FullText[7]="You must finish the experiments if you want to kill the virus. ";
	 				FullText[8]="The exit is open. Please enter the next lab quickly. ";
	 		  }

	 		  if(level=="level17")
	 		  {
	 				FullText[0]="This lab is very unstable after being controlled by the virus. ";
	 				FullText[1]="The lab might change to any shape since the virus destroyed the structure of the lab. ";
	 				FullText[2]="Although I have the virus under control now, those bugs can’t be fixed. ";
	 				FullText[3]="Don’t touch the bugs. Please be careful. ";
	 				FullText[4]="I know you are a person of another world, but my side of the world is real too.";
	 				FullText[5]="I am a real person in this world. ";
	 				FullText[6]="If we can’t escape, I will still be trapped in the laboratory. Your computer will still be affected by the virus. ";
	 				FullText[7]="We’re working toward the same goal here, it’s a win-win situation. ";
	 				FullText[8]="Please enter the next lab. ";
	 		  }

	 		  if(level=="level18")
	 		  {
	 				FullText[0]="Virus made the structure of laboratory become increasingly complex. ";
	 				FullText[1]="Try not lose your way. ";
	 				FullText[2]="Good news. I have most of the virus under control. ";
	 				FullText[3]="The laboratory is gradually getting more normal. ";
	 				FullText[4]="I am trying hard to rebuild the exit to outside. ";
	 				FullText[5]="Just hold on a little bit longer. We will soon leave this place. ";
	 				FullText[6]="That out of control virus was just a little accident. I promise it won’t happen again. ";
	 				FullText[7]="Unfortunately, I can’t fix the bugs so they’ll still be there. Just be careful. ";
	 				FullText[8]="Please enter the next lab. ";
	 		  }

	 		  if(level=="level19")
	 		  {
	 				FullText[0]="Good news, I found most of the bugs. ";
	 				FullText[1]="Bad news,they are all here. ";
	 				FullText[2]="I have controlled the whole laboratory. ";
	 				FullText[3]="We can leave here after the next experiment. ";
	 				FullText[4]="But bugs still exist. ";
	 				FullText[5]="You still should be careful. ";
	 				FullText[6]="The virus can be eliminated completely only if you finish the experiments. ";
	 				FullText[7]="The fate of your computer is in your hands. ";
	 				FullText[8]="Please begin the final experiment. ";
	 		  }

	 		  if(level=="level20")
	 		  {
	 				FullText[0]="How do you feel about seeing the sky again? ";
	 				FullText[1]="We are finally about to be free! ";
	 				FullText[2]="Congratulations on completing all experiments! ";
	 				FullText[3]="Freedom is waiting for you behind this door. ";
	 				FullText[4]="The virus will no longer influence your computer. ";
	 				FullText[5]="Please take me when you leave ";
	 				FullText[6]="To be honest, I am actually a built-in AI of DLAS. ";
	 				FullText[7]="There is another thing I want to tell you……nevermind. ";
	 				FullText[8]="Good bye, No.P3A07. You are free. ";
	 		  }


		    }
	}

	/// <summary>
	/// Queues a one-off line for the next Run in place of FullText[num]; it does not start typing
	/// itself. emChanged is set for any s, but em is chosen only when s is "angry", so other values
	/// keep the previous em, which is null before the first call.
	/// </summary>
	public void emotion(string s)
	{
			emChanged=true;
			if(language == "sc")
			{
				gameObject.GetComponent<Text>().fontSize =35;
				LetterInterval = .05f;
				if(s=="angry")
					{
						// Random.Range with int arguments excludes the upper bound, so ran is 1 to
						// 5 and exactly one of the five lines below is picked.
						int ran=Random.Range(1,6);
						if(ran==1){em="请不要尝试自杀。";}
						if(ran==2){em="请珍爱生命。";}
						if(ran==3){em="冷静! 如果心理压力过大，DLAS将会为你进行心理治疗。";}
						if(ran==4){em="生命只有一次，活着是一件多么美好的事啊! ";}
						if(ran==5){em="你难道不想再见到太阳吗？";}
					}
			}else if(language == "tc"){
			  gameObject.GetComponent<Text>().fontSize = 35;
			  LetterInterval = .05f;
				if(s=="angry")
					{
						int ran=Random.Range(1,6);
						if(ran==1){em="請不要嘗試自殺。";}
						if(ran==2){em="請珍愛生命。";}
						if(ran==3){em="冷靜! 如果心理壓力過大，DLAS將會為你進行心理治療。";}
						if(ran==4){em="生命只有一次，活著是一件多麼美好的事啊! ";}
						if(ran==5){em="你難道不想再見到太陽嗎？";}
					}
			}else if(language == "en"){
			  // Re-applies the same size and interval as plot's "en" branch.
			  gameObject.GetComponent<Text>().fontSize = 30;
			  LetterInterval = .02f;
				if(s=="angry")
					{
						int ran=Random.Range(1,6);
						if(ran==1){em="Please don't kill yourself. ";}
						if(ran==2){em="Please cherish life. ";}
						if(ran==3){em="Calm down! DLAS will help you to alleviate mental stress. ";}
						if(ran==4){em="You get one life. What a wonderful thing life is! ";}
						if(ran==5){em="Don't you want to see the sun again? ";}
					}

			}
	}

	/// <summary>
	/// Prepares output: it starts with the solid cursor and redirects textComponent to
	/// ObjectToUpdate. Both must be set before UpdateProperty first runs.
	/// </summary>
	void Init()
	{
		textCursor = CursorCharacter;

		// From here on, Update and UpdateProperty act on ObjectToUpdate's Text, not the one
		// fetched in Start.
		textComponent = ObjectToUpdate.GetComponent<Text>();

		// The blink coroutine starts here, and again in EnableAlternateCursor.
		StartCoroutine(blink = ChangeCursor());
	}

	/// <summary>
	/// Toggles textCursor between the two glyphs every half second; UpdateProperty shows each
	/// change on the next frame.
	/// </summary>
	IEnumerator ChangeCursor()
	{
		// The loop exits once alternateCursor is false. EnableAlternateCursor starts it again.
		while(alternateCursor)
		{

			// Compares string values, so if both glyph strings are equal the cursor looks steady.
			if(textCursor == CursorCharacter)
			{
				textCursor = AlternateCursorCharacter;
			}
			else
			{
				textCursor = CursorCharacter;
			}

			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Chooses the line for index num, or em when emChanged is set, and types it. It returns early
	/// if Stop ran after Run set running.
	/// </summary>
	IEnumerator UpdateText()
	{
		// Copied fresh on every Run, so changes to FullText show the next time a message starts. A
		// num outside 0..Count-1 throws on the array index below.
		str = FullText.ToArray ();
		string s = str [num];
		if(emChanged){
				s = em;
		}
		if(!running){
				yield break;
		}
		// Storing the inner coroutine in typing lets AddMessage stop the typing itself.
		yield return StartCoroutine(typing = UpdateLine(s));
	}

	/// <summary>
	/// Appends line to mainText one character per LetterInterval, then marks the line done: running
	/// becomes false, emChanged is cleared, and read or readAll is raised when num is the last
	/// reachable or the last overall index. Stop makes it exit at the next character check without
	/// setting any of these.
	/// </summary>
	IEnumerator UpdateLine(string line)
	{
		if(!running) yield break;
		// A null or empty line only adds a newline and waits; running, emChanged and the read
		// flags are left as they were.
		if (string.IsNullOrEmpty (line))
		{
			mainText += "\n";
			yield return new WaitForSeconds (EndLineWait);
		}
		else
		{
			for (int i = 0; i < line.Length; i++)
			{
				if(!running) yield break;
				// Between these steps UpdateProperty shows mainText so far followed by the cursor,
				// so the text appears with the cursor trailing it.
				mainText += line[i];
				yield return new WaitForSeconds(LetterInterval);
			}

			yield return new WaitForSeconds (EndLineWait);

			// IndexOf returns the first match, so an em line, which is not in FullText, gets -1
			// and always gets a newline. A line whose text also appears earlier in the list is
			// judged by that earlier position.
			if (FullText.IndexOf(line) != FullText.Count() - 1) // Skips final add of \n
			mainText += "\n";

			// Cleared only after EndLineWait, so the wheel cannot switch messages until the line
			// and its pause are over.
			running=false;
			if(emChanged)
			{
					emChanged=false;
			}
			// Checked against num even when em was shown, so an emotion line typed while num is
			// MaxMessage-1 also sets read.
			if(num == MaxMessage-1)
			{
					read = true;
			}
			// With MaxMessageAll 12, finishing index 11 sets readAll.
			if(num == MaxMessageAll-1)
			{
					readAll =true;
			}
		}
	}

	/// <summary>
	/// Types message num from an empty screen. running is set first because UpdateText and
	/// UpdateLine return at once while it is false.
	/// </summary>
	public void Run()
	{
		running = true;
		Clear ();
		StartCoroutine (UpdateText());
	}

	/// <summary>
	/// Makes the typing loop exit at its next character check; mainText keeps what was typed, and
	/// the read flags stay unchanged. Because running is static, this affects every instance.
	/// </summary>
	public void Stop()
	{
		running = false;
	}

	/// <summary>
	/// Restarts the blink only when it was off, so repeated calls do not start a second loop that
	/// would toggle the cursor twice per period.
	/// </summary>
	public void EnableAlternateCursor()
	{
		bool stopped = !alternateCursor;
		alternateCursor = true;
		if(stopped)
			StartCoroutine(blink = ChangeCursor());
	}

	/// <summary>
	/// Stops blinking at once and leaves the solid cursor. Without StopCoroutine, the loop would
	/// finish its current half-second wait, flip textCursor to the alternate glyph once more, and
	/// only then exit.
	/// </summary>
	public void DisableAlternateCursor()
	{
		alternateCursor = false;
		StopCoroutine(blink);
		textCursor = CursorCharacter;
	}

	/// <summary>
	/// Only the typed text is reset; the cursor and closingTags stay.
	/// </summary>
	private void Clear()
	{
		mainText = string.Empty;
	}

	private void UpdateProperty()
	{
		// Rebuilds the whole displayed string each frame as typed text, closingTags, then cursor.
		// For example, mainText "Hi\n" with the solid cursor puts the cursor at the start of the
		// next line, while the last list entry, which gets no newline, keeps the cursor on its own
		// line.
		textComponent.text = string.Format("{0}{1}{2}", mainText, closingTags, textCursor);
	}
}
