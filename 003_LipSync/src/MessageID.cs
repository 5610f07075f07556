/*
 * Keys for MessageEx.GetMessage. Each new value needs a case in its switch, or it yields an empty
 * string.
 */
namespace LipSync {
	/// <summary>
	/// MessageEx.GetMessage で取り出すメッセージの識別子
	/// </summary>
	public enum MessageID {
		CANCEL,
		SAVE,
		FILE_NAME,
		VIDEO,
		AUDIO,
		CONVERT_TO_FLV,
		MERGE_WAVE_TO_AVI,
		DELETE_INTERMEDIATE,
		VIDEO_COMPRESSION,
		OUTPUT_RANGE,
		START,
		END,
		DIRECTORY,
		DOES_NOT_EXIST,
		ERROR,
		ALREADY_EXISTS,
		REPLACE_IT,
		INVALID_VALUE,
		FILTER_AVI,
	}
}
