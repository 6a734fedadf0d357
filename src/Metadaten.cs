using System;
using System.Runtime.Serialization.Formatters.Binary;
namespace eLearning
{
			/**
			* public class Metadaten
			* saves metadata of a presentation
			*/
			[Serializable]
			public class Metadaten
			{
					//==============================================================
					//variables
					//==============================================================		
			
					/** speaker of the presentation */
					private String speaker;
			/** company of the speaker */
					private String company;
			/** email address of the speaker*/
					private String email;
			/** presentation site*/
					private String presentationSite;
			/** presentation date */
					private String presentationDate;
					
			
					//==============================================================
					//constructor
					//==============================================================
			public Metadaten()
			{
					}


					//================================================================================
					//methods
					//================================================================================

					/**
					* sets the speaker
					* @param speaker the new speaker 
					*/
					public virtual void setSpeaker(String speaker){
							// No value is checked; null and empty strings are stored as given.
							this.speaker=speaker;
					}

					/**
					* sets the company of the speaker
					* @param company the new company of the speaker
					*/
					public virtual void setCompany(String company){
							this.company=company;
					}

					/**
					* sets the email of the speaker
					* @param email the new email of the speaker
					*/
					public virtual void setEmail(String email){
							this.email=email;
					}

					/**
					* sets the site of the presentation
					* @param presentationSite the new site of the presentation
					*/
					public virtual void setPresentationSite(String presentationSite){
							this.presentationSite=presentationSite;
					}

					/**
					* sets the date of the presentation
					* @param presentationDate the date of the presentation
					*/
					public virtual void setPresentationDate(String presentationDate){
							this.presentationDate=presentationDate;
					}

					/**
					* returns the speaker
					* @return speaker
					*/
					public virtual String getSpeaker(){
							return speaker;
					}

					/**
					* returns the company of the speaker
					* @return company
					*/
					public virtual String getCompany(){
							return company;
					}

					/**
					* returns the speaker's email address
					* @return email
					*/
					public virtual String getEmail(){
							return email;
					}

					/**
					* returns the presentation site
					* @return presentationSite
					*/
					public virtual String getPresentationSite(){
							return presentationSite;
					}

					/**
					* returns the presentation date
					* @return presentationDate
					*/
					public virtual String getPresentationDate(){
							return presentationDate;
					}
}
}
