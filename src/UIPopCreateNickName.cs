/*
 * Nickname-creation popup. Setup fills the input with a random "front·tail" name built from two
 * distinct entries of the base nickname string table, and registers the Android back key. OnRename
 * rolls a new name. Confirming checks the text against the input rule and the bad-word filter,
 * hands accepted text to the caller's callback and closes the popup. Rejected bad words open an
 * error dialogue and keep the popup open.
 */
using UnityEngine;
using System;

public class UIPopCreateNickName : UIButtonController
{
    public UIInput _input;

    private System.Action<string> _onCreateNickName;
    private Random512 _rand;

    public void Setup( System.Action<string> onCreateNickName )
    {
        _onCreateNickName = onCreateNickName;
        _rand = new Random512();
        SetupRandomName();
        // OnExit removes this same handler before destroying the popup, so the two calls stay
        // paired.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnExit);
    }

    public void OnClickCreatNickName()
    {
        // The input must pass the rule check with bounds 2 and 8 before the bad-word test runs.
        // Failing text produces no action from this method.
        if( BLUtils.CheckInputTextRule( _input.value, 2, 8, "NickName" ) )
        {
            string retInputText = _input.value;
            
            bool chatBadWord = ChattingBadWord.IsBadWord(_input.value);
            
            if( chatBadWord==false)
            {
                // With no callback set, nothing happens and the popup stays open.
                if (_onCreateNickName != null)
                {
                    _onCreateNickName(_input.value);
                    OnExit();
                }
            }
            else
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_nickname_input_error_string") );
            }
        }
    }
    public void OnRename()
    {
        SetupRandomName();
    }

    void SetupRandomName()
    {
        int count = DataString._BaseString.GetCount(eStringTableName.String_Base_NickName_Table);
        int[] rand = new int[ 2 ];
        string frontNick = string.Empty;
        string tailNick = string.Empty;

        // With 0 or 1 table entries, entries 0 and 1 are read directly. With exactly 2, the
        // literal texts "0" and "1" are used instead.
        if( count == 0 || count == 1 )
        {
            frontNick = DataString._BaseString.GetString( eStringTableName.String_Base_NickName_Table, 0 );
            tailNick = DataString._BaseString.GetString( eStringTableName.String_Base_NickName_Table, 1 );
            MakeNickName( frontNick, tailNick );

            return;
        }
        else if( count <= 2)
        {
            MakeNickName("0", "1");

            return;
        }


        // Starting both slots at -1 forces at least two draws. The loop alternately refills slot 0
        // and slot 1 until both are above 0 and differ. For example, draws 3, 3, 5 give slot 0 = 5
        // and slot 1 = 3. Because of this, index 0 is never picked.
        rand[ 0 ] = rand[ 1 ] = -1;
        for( int i = 0; ; ++i )
        {
            if( rand[ 0 ] != rand[ 1 ] && rand[ 0 ] > 0 && rand[ 1 ] > 0 )
                break;

            rand[ i % 2 ] = _rand.Next( 1, count );
        }
        
        
        frontNick = DataString._BaseString.GetString(eStringTableName.String_Base_NickName_Table, rand[0]);
        tailNick = DataString._BaseString.GetString(eStringTableName.String_Base_NickName_Table, rand[1]);
        MakeNickName(frontNick, tailNick);
    }


    void MakeNickName(string frontNick, string tailNick )
    {
        // The two parts are joined by a middle dot, so "A" and "B" become "A·B".
        _input.value = string.Format("{0}{1}{2}", frontNick, "·", tailNick);
    }

	public void OnExit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnExit);
        // DestroyImmediate removes the popup at once, in the same frame.
        DestroyImmediate(gameObject);
    }
}
