using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace NorroBex.Components.Asmx
{
    public class ReadXMLModel
    {
        /// <summary>
        /// hash 값이 담겨있는 Tag
        /// </summary>
        private const string FILE_HASH_TAG = "Hash";

        /// <summary>
        /// XML 파일의 데이터를 담을 변수
        /// </summary>
        private XmlDocument _xmlFileData = new XmlDocument();

        /// <summary>
        /// 기존에 담겨있는 Hash 값을 제거한 XML 파일의 데이터를 담을 변수
        /// </summary>
        private XmlDocument _noneHashXmlFileData = new XmlDocument();

        /// <summary>
        /// Hash 태그가 제거된 XML 파일 데이터
        /// </summary>
        private XmlDocument NoneHashXmlFileData
        {
            get
            {
                return _noneHashXmlFileData;
            }
            // The value's XML is copied into a separate document, so removing the Hash tag never
            // alters _xmlFileData. Only the first Hash element is removed, and it must be a direct
            // child of the root. Otherwise RemoveChild throws an ArgumentException, which
            // ReadXmlFile reports as a failed read.
            set
            {
                // 태그 및 하위 XML 데이터 복사
                _noneHashXmlFileData.InnerXml = value.InnerXml;

                // Hash 태그 찾기
                XmlNodeList hashTag = _noneHashXmlFileData.GetElementsByTagName(FILE_HASH_TAG);

                // Hash 태그가 있을 경우
                if (hashTag.Count > 0)
                {
                    // Root에서 Hash 태그(첫번째 고정) 삭제
                    _noneHashXmlFileData.DocumentElement.RemoveChild(hashTag.Item(0));
                }
            }
        }

        /// <summary>
        /// XML 읽기 성공 유무
        /// </summary>
        public bool IsReadXmlFile
        {
            get
            {
                // DocumentElement stays null until a document with a root element has been loaded.
                if (_xmlFileData.DocumentElement == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// XML 파일 읽기
        /// </summary>
        /// <param name="filePath"> XML 파일 경로 </param>
        /// <returns> true : 성공, false : 실패 </returns>
        public bool ReadXmlFile(string filePath)
        {
            try
            {
                // XML 읽기
                _xmlFileData.Load(filePath);

                // 전체 Hash 값이 담겨있는 Tag (Hash) 제거
                NoneHashXmlFileData = _xmlFileData;
            }
            catch (Exception ex)
            {
                if (ex is XmlException || ex is ArgumentException || ex is ArgumentNullException
                    || ex is PathTooLongException || ex is DirectoryNotFoundException || ex is IOException
                    || ex is UnauthorizedAccessException || ex is FileNotFoundException || ex is NotSupportedException
                    || ex is System.Security.SecurityException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 특정 태그 
        /// </summary>
        public bool FindTagElement(string findTag, out List<string> elementList)
        {
            elementList = new List<string>();

            if (_xmlFileData.DocumentElement == null)
            {
                return false;
            }

            try
            {
                // If the XPath matches nothing, or the matched node has no children, a
                // NullReferenceException occurs here and the method returns false. Every child of
                // the matched node, text nodes included, adds its InnerText to the list.
                XmlNode findTagElement = _xmlFileData.SelectSingleNode(findTag).FirstChild;

                while (true)
                {
                    // 리스트에 찾은 태그 리스트에 담기
                    elementList.Add(findTagElement.InnerText);

                    // 더이상 NextSibling 가 없으면
                    if (findTagElement.NextSibling == null)
                    {
                        break;
                    }

                    // NextSibling 으로 이동
                    findTagElement = findTagElement.NextSibling;
                }
            }
            catch (Exception ex)
            {
                if (ex is XPathException || ex is NullReferenceException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// [XML 파일 지정 태그의 하위 데이터로 MD5] Hash 값 생성
        /// </summary>
        /// <param name="hashValue"> 계산된 Hash 값 </param>
        /// <returns> true : 성공, false : 실패 </returns>
        public bool CalculateHashValue(out string hashValue)
        {
            hashValue = string.Empty;
            StringBuilder hash = new StringBuilder();

            if (_noneHashXmlFileData.DocumentElement == null)
            {
                return false;
            }

            try
            {
                // hash 알고리즘 생성
                using (var md5 = MD5.Create())
                {
                    // md5 알고리즘을 거친 바이트 배열 
                    byte[] md5HashValueArry = md5.ComputeHash(Encoding.UTF8.GetBytes(_noneHashXmlFileData.DocumentElement.InnerXml));
                    // Each byte becomes two uppercase hex digits, so 0x0A gives "0A" and the
                    // 16-byte MD5 result gives 32 characters.
                    for (int i = 0; i < md5HashValueArry.Length; i++)
                    {
                        hash.Append(string.Format("{0:X2}", md5HashValueArry[i]));
                    }
                }

                hashValue = hash.ToString();
            }
            catch (Exception ex)
            {
                if (ex is System.Reflection.TargetInvocationException || ex is ArgumentNullException || ex is ObjectDisposedException
                    || ex is XmlException || ex is EncoderFallbackException || ex is ArgumentOutOfRangeException
                    || ex is NullReferenceException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When this returns false, tagCount keeps the caller's value. The count includes matching
        /// elements at any depth of the loaded document, Hash tags included.
        /// </summary>
        public bool GetSpecifiedTag(string tagName, ref int tagCount)
        {
            if (_xmlFileData.DocumentElement == null)
            {
                return false;
            }

            // 지정 태그 찾기
            XmlNodeList hashTag = _xmlFileData.GetElementsByTagName(tagName);
            tagCount = hashTag.Count;
            return true;
        }

        /// <summary>
        /// XML 파일 Hash 체크 메서드
        /// </summary>
        /// <param name="readHashPath"> 파일 내부 Hash 가 작성되어 있는 Path </param>
        /// <returns> true : XML 파일 하위 지정된 태그 데이터 Hash 체크 성공, false : XML 파일 하위 지정된 태그 데이터 Hash 체크 실패 </returns>
        public bool CheckXmlFileHash(string readHashPath)
        {
            bool retVal = false;

            // 전체 파일 Hash 값이 담겨있는 태그 찾기
            retVal = FindTagElement(readHashPath, out List<string> elementList);

            // 찾기 실패 또는 갯수가 0 이하이면
            if (!retVal || elementList.Count <= 0)
            {
                return false;
            }

            // XML 기존에 저장 되어있는 Hash 값, [FirstOrDefault<string>] 지정 리스트의 첫번째 데이터 (항상 하나이므로) 
            string xmlHashValue = elementList.FirstOrDefault<string>();

            // 전체 파일 Hash 값 계산 메서드 호출
            retVal = CalculateHashValue(out string calculateHashValue);
            if (!retVal)
            {
                return false;
            }

            // 전체 Hash 값을 계산한 계산한 Hash 값과 기존 저장되어있는 Hash 값이 일치 하지 않으면 파싱 과정이 실패한 것.
            if(!calculateHashValue.Equals(xmlHashValue))
            {
                return false;
            }

            return retVal;
        }
    }
}
